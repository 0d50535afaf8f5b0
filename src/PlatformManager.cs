/*
 * Watches for the end of a level every frame. Once the PlatformEnd reports a win, it shows the win
 * text, hides the controls, saves the star record and loads platform0 on a click. If the static
 * dead flag is set instead, it shows the lose text and reloads the current scene on a click. Orbs
 * add to starsMax during play, and the saved language index picks the text entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatformManager : MonoBehaviour {

    public PlatformEnd endGo;
    public GameObject pauseB;
    public GameObject textUI;
    public Image button1i;
    public Image button2i;
    public Image button3i;
    public Image button4i;
    public Image button5i;
    public GameObject toggle1;
    public GameObject health1;
    public int lvl;
    private string sceneName;
    private string nextSceneName;
    /// <summary>
    /// Static so the player script can set it; statics keep their value across scene loads, so
    /// Start and the retry click clear it.
    /// </summary>
    public static bool dead;
    public int starsMax;
    public static bool win;
    Text endGameText;
    string[] winText;
    string[] loseText;
    // Use this for initialization
    void Start () {
        starsMax = 0;
        dead = false;
        sceneName = SceneManager.GetActiveScene().name;
        win = false;
        endGameText = textUI.GetComponent<Text>();
        // Indexed by the saved "language" value, which defaults to 0.
        winText = new string[] { "Yay! Congratulations!", "Yay! Parabéns!" };
        loseText = new string[] { "Try again!", "Tente novamente!" };
    }

    // Update is called once per frame
    void Update () {
        if (endGo.win)
        {
            win = true;
            pauseB.SetActive(false);
            endGameText.text = winText[PlayerPrefs.GetInt("language", 0)];
            HideUI();
            
           // The best count is stored under the scene name; only an improvement is saved, and Star
           // is given the difference. Example: best 1 and three orbs caught gives WonStar(2) and
           // saves 3; on later frames the check fails.
           if(starsMax > PlayerPrefs.GetInt(sceneName))
            {
                starsMax = Mathf.Clamp(starsMax, 0, 3);
                 Star.instance.WonStar(starsMax - PlayerPrefs.GetInt(sceneName));
                PlayerPrefs.SetInt(sceneName, starsMax);
            }
            if (Input.GetMouseButtonDown(0))
            {
                SceneManager.LoadScene("platform0");
            }
        } else if (dead)
        {
            pauseB.SetActive(false);
            endGameText.text = loseText[PlayerPrefs.GetInt("language", 0)];
            HideUI();
            if (Input.GetMouseButtonDown(0))
            {
                dead = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
       
	}
    void OpenNextScene()
    {
        nextSceneName = "platform" +(lvl+1).ToString();
        

        if (GeneralManager.instance.scenesInBuild.Contains(nextSceneName))
        {
            SceneManager.LoadScene(nextSceneName);
        }
        else
        {
            SceneManager.LoadScene(1);
        }
    }
    void HideUI() {
        textUI.SetActive(true);
        button1i.enabled = false;
        button2i.enabled = false;
        button3i.enabled = false;
        button4i.enabled = false;
        button5i.enabled = false;
        toggle1.SetActive(false);
        health1.SetActive(false);
    }


}
