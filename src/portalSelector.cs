/*
 * Builds the portal level menu. Start reads the scene names in the build, then PopulateLevels
 * creates one button prefab under parent for each of portal1, portal2, ... in turn, and stops at
 * the first missing number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class portalSelector : MonoBehaviour
{
    private string nextSceneName;
    private bool levelExists;
    public List<string> scenesInBuild; 
    public portalLvlButton lvls;
    public Transform parent;
    public GameObject prefabLvl;
    // Start is called before the first frame update
    void Start()
    {
        levelExists = true;
        scenesInBuild = new List<string>();
        for(int i = 1; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            // The path is trimmed between its last slash and its last dot, so
            // "Assets/Scenes/portal1.unity" becomes "portal1".
            string scenePath = SceneUtility.GetScenePathByBuildIndex(i);
            int slash = scenePath.LastIndexOf("/");
            scenesInBuild.Add(scenePath.Substring(slash + 1, scenePath.LastIndexOf(".") - slash - 1));
        }
        PopulateLevels();
    }

    private void PopulateLevels()
    {
        int i = 0;
        do
        {
            nextSceneName = "portal" + (i + 1).ToString();
            // Each new button gets its number and scene name here. With portal1, portal2 and
            // portal4 in the build, only two buttons are made.
            if (scenesInBuild.Contains(nextSceneName))
            {
                GameObject go = Instantiate(prefabLvl);
                go.transform.SetParent(parent);
                lvls = go.GetComponent<portalLvlButton>();
                lvls.lvlNumber = i + 1;
                lvls.sceneName = "portal" + (i + 1).ToString();
            }
            else
            {
                levelExists = false;
            }

            i++;
        }while(levelExists);
    }
}
