/*
 * Runs the level picker for the numbered "portal" scenes, with the unlocked maximum saved under
 * "PortalMaxLvl". Start lists the scene names in the build and finds lastLevel, the end of the
 * unbroken portal1, portal2, ... run. It then shows the saved maximum. The arrow methods move
 * currentLevel within 1..lastLevel and refresh the display through UpdateInfo. UpdateInfo also
 * sets the sceneName and available values that LoadPortalScene acts on, either loading the level
 * or spending starCost stars to unlock it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PortalSelectNumber : MonoBehaviour
{
    private string nextSceneName;
    private bool levelExists;
    public List<string> scenesInBuild; 
    public Text lvlNumber;
    public Button playbuy;
    public Text playbuyText;

    public int lastLevel;
    public int currentLevel;

    public int starWon;
    public string sceneName;
    public GameObject[] stars = new GameObject[3];
    public Image portal;
    private bool available;
    [SerializeField] private int starCost;
    public AudioClip buttonClip;
// Start is called before the first frame update
    void Start()
    {
        levelExists = true;
        scenesInBuild = new List<string>();
        // Index 0 is left out. A path such as "Assets/Scenes/portal3.unity" is trimmed to
        // "portal3" by taking the text between the last slash and the last dot.
        for(int i = 1; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(i);
            int slash = scenePath.LastIndexOf("/");
            scenesInBuild.Add(scenePath.Substring(slash + 1, scenePath.LastIndexOf(".") - slash - 1));
        }
        PopulateLevels();
        currentLevel = PlayerPrefs.GetInt("PortalMaxLvl", 1);
        lvlNumber.text = string.Empty + currentLevel;
        UpdateInfo();
    }
    /// <summary>
    /// The loop stops at the first missing number: with portal1 and portal2 but no portal3, i is 2
    /// when the lookup fails, so lastLevel is 2.
    /// </summary>
    private void PopulateLevels()
    {
        int i = 0;
        do
        {
            nextSceneName = "portal" + (i + 1).ToString();
            if (scenesInBuild.Contains(nextSceneName))
            {

            }
            else
            {
                levelExists = false;
                lastLevel = i;
            }

            i++;
        }while(levelExists);
    }
    public void NextLevel()
    {
        if(currentLevel < lastLevel)
        {
            currentLevel++;
            lvlNumber.text = string.Empty + currentLevel;
            UpdateInfo();
            SoundManager.instance.PlaySingleA(buttonClip);
        }

    }
    public void PreviousLevel()
    {
        if (currentLevel > 1)
        {
            currentLevel--;
            lvlNumber.text = string.Empty + currentLevel;
            UpdateInfo();
            SoundManager.instance.PlaySingleA(buttonClip);
        }

    }

    public void UpdateInfo()
    {
        Color temp = portal.color;
        sceneName = SceneName();

        // Stars earned are saved per level under its scene name, and a level never finished reads
        // as 0.
        starWon = PlayerPrefs.GetInt(sceneName, 0);

        for(int i = 0; i < 3; i++)
        {
            stars[i].SetActive(false);

        }
        for(int i = 0; i < starWon; i++)
        {
            stars[i].SetActive(true);
        }
        // Past the saved maximum the portal is dimmed to half alpha and the button reads "Get". It
        // can only be pressed for the level right after the maximum, so levels unlock one at a
        // time.
        if(currentLevel > PlayerPrefs.GetInt("PortalMaxLvl", 1))
        {
            temp.a = 0.5f;
            available = false;
            playbuyText.text = "Get";
            if(currentLevel == PlayerPrefs.GetInt("PortalMaxLvl", 1) + 1){
                playbuy.interactable = true;
            }
            else{
                playbuy.interactable = false;
            }
        }
        else
        {
            temp.a = 1f;
            available = true;
            playbuyText.text = "Play";
            playbuy.interactable = true;
        }
        portal.color = temp;
    }
    public string SceneName()
    {
        return "portal" + currentLevel;
    }
    public void LoadPortalScene()
    {
        if(available)
        {
            SceneManager.LoadScene(sceneName);
        }
        else
        {
            // If the stars are spent, the saved maximum goes up by one and the display is redrawn,
            // so the button now reads "Play".
            if(Star.instance.BuyWithStar(starCost))
            {
                available = true;
                PlayerPrefs.SetInt("PortalMaxLvl", PlayerPrefs.GetInt("PortalMaxLvl", 1) + 1);
                UpdateInfo();
            }
            else
            {
                Star.instance.gameObject.SetActive(true);
            }
        }
    }
}
