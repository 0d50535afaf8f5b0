/*
 * Watches how a portal level ends. When the linked portal reports a win, it shows the win message,
 * saves and awards stars, and a click loads "portal0". When the static dead flag is set, it shows
 * the lose message, and a click reloads the current level. The static dead and win flags are
 * shared with other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class portalManager : MonoBehaviour {

    public portal portalGo;
    public GameObject pauseB;
    public GameObject textUI;
    public Image button1i;
    public Image button2i;
    public Image button3i;
    public int lvl;
    private string sceneName;
    private string nextSceneName;
    public static bool dead;
    public int starsMax;
    public static bool win;

    private Text endGameText;

    private string[] winText;
    private string[] loseText;

    // Use this for initialization
    void Start(){
        starsMax = 0;
        // Static fields survive scene loads, so both flags are cleared at the start of each level.
        dead = false;
        sceneName = SceneManager.GetActiveScene().name;
        win = false;

        endGameText = textUI.GetComponent<Text>();

        winText = new string[] {"Yay! You found it!", "Yay! Você encontrou!"};
        loseText = new string[] {"Try again!", "Tente novamente!"};
    }
	
	// Update is called once per frame
	void Update () {
		if(portalGo.win)
        {
            win = true;

            pauseB.SetActive(false);
            // The "language" preference picks the message: 0 for the first entry, 1 for the
            // second.
            endGameText.text = winText[PlayerPrefs.GetInt("language", 0)];
            textUI.SetActive(true);
            button1i.enabled = false;
            button2i.enabled = false;
            button3i.enabled = false;
            // Only an improvement is rewarded. With 1 star saved and starsMax 5, the value is
            // clamped to 3, 2 stars are awarded and 3 is saved; on later frames the check fails,
            // so nothing is awarded twice.
            if(starsMax > PlayerPrefs.GetInt(sceneName))
            {
                starsMax = Mathf.Clamp(starsMax, 0, 3);
                Star.instance.WonStar(starsMax - PlayerPrefs.GetInt(sceneName));
                PlayerPrefs.SetInt(sceneName, starsMax);
            }
            if(Input.GetMouseButtonDown(0))
            {
                SceneManager.LoadScene("portal0");
            }
        }
        else if(dead)
        {

            pauseB.SetActive(false);
            endGameText.text = loseText[PlayerPrefs.GetInt("language", 0)];
            textUI.SetActive(true);
            button1i.enabled = false;
            button2i.enabled = false;
            button3i.enabled = false;
            if(Input.GetMouseButtonDown(0))
            {
                dead = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
	}
    private void OpenNextScene()
    {
        nextSceneName = "portal" + (lvl + 1).ToString();
        
        // testa para ver se existe a próxima fase
        if(GeneralManager.instance.scenesInBuild.Contains(nextSceneName))
        {
            SceneManager.LoadScene(nextSceneName);
        }
        else
        {
            SceneManager.LoadScene(1);
        }
    }
}
