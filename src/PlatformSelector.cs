/*
 * Runs a level picker for the numbered "platform" scenes. Start reads scene names from the build
 * settings, counts how many platform levels run on without a gap, and opens on the highest
 * unlocked level saved under "PlatformMaxLvl". NextLevel and PreviousLevel keep currentLevel
 * between 1 and lastLevel, and each step calls UpdateInfo. UpdateInfo redraws the stars, the
 * portal's opacity and the button, and sets sceneName and available. LoadPlatformScene then plays
 * the shown level or tries to buy it. It reads the values UpdateInfo leaves, so UpdateInfo has to
 * run after every change to currentLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PlatformSelector : MonoBehaviour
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
        // Build index 0 is skipped. Each path is cut between its last slash and its last dot, so
        // "Assets/Scenes/platform2.unity" becomes "platform2".
        for(int i = 1; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(i); // pega o path da lvl
            int slash = scenePath.LastIndexOf("/");
            scenesInBuild.Add(scenePath.Substring(slash + 1, scenePath.LastIndexOf(".") - slash - 1)); // adiciona o nome da lvl
        }
        PopulateLevels();
        currentLevel = PlayerPrefs.GetInt("PlatformMaxLvl", 1);
        lvlNumber.text = string.Empty + currentLevel;
        UpdateInfo();
    }
    /// <summary>
    /// lastLevel ends up as the number of levels that run from 1 without a gap. With platform1,
    /// platform2 and platform4 in the build, the check fails on "platform3" when i is 2, so
    /// lastLevel is 2 and platform4 can't be reached from here.
    /// </summary>
    private void PopulateLevels()
    {
        int i = 0;
        do
        {
            nextSceneName = "platform" + (i + 1).ToString();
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

        starWon = PlayerPrefs.GetInt(sceneName, 0);

        for(int i = 0; i < 3; i++)
        {
            stars[i].SetActive(false);

        }
        // All three stars were hidden above, so only the first starWon of them are shown again.
        for(int i = 0; i < starWon; i++)
        {
            stars[i].SetActive(true);
        }
        // Levels up to the saved maximum are drawn fully opaque and can be played. Beyond it the
        // portal is half transparent and only the next level can be bought: with a saved maximum
        // of 2, level 3 shows an active "Get" and level 4 a disabled one.
        if(currentLevel > PlayerPrefs.GetInt("PlatformMaxLvl", 1))
        {
            temp.a = 0.5f;
            available = false;
            playbuyText.text = "Get";
            if(currentLevel == PlayerPrefs.GetInt("PlatformMaxLvl", 1) + 1){ // acesso a proxima fase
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
        return "platform" + currentLevel;
    }
    public void LoadPlatformScene()
    {
        if(available)
        {
            SceneManager.LoadScene(sceneName);
        }
        else
        {
            if(Star.instance.BuyWithStar(starCost))
            {
                available = true;
                // A purchase raises the saved maximum by one. UpdateInfo then redraws the same
                // level as playable with "Play".
                PlayerPrefs.SetInt("PlatformMaxLvl", PlayerPrefs.GetInt("PlatformMaxLvl", 1) + 1);
                UpdateInfo();
            }
            else
            {
                Star.instance.gameObject.SetActive(true); //popup loja
            }
        }
    }
}
