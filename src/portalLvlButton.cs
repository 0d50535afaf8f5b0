/*
 * Sets up one level button in the portal menu. It shows lvlNumber, disables the button past the
 * saved "PortalMaxLvl", and turns on one star object for each star saved under sceneName.
 * portalSelector sets both fields right after instantiating the button, before this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class portalLvlButton : MonoBehaviour
{
    public int lvlNumber;

    public string sceneName;
    public Text uiText;
    public Button lvlButton;
    public int starWon;
    public GameObject[] stars = new GameObject[3];
    // Start is called before the first frame update
    void Start()
    {
        uiText = gameObject.GetComponentInChildren<Text>();
        uiText.text = lvlNumber.ToString();

        if(lvlNumber > PlayerPrefs.GetInt("PortalMaxLvl", 1)){
            gameObject.GetComponent<Button>().interactable = false;
        }

        starWon = PlayerPrefs.GetInt(sceneName, 0);
        // quantidade de estrelas ganhas no lvl
        for(int i = 0; i < starWon; i++){
            stars[i].SetActive(true);
        }

    }
    public void LoadPortalScene()
    {
        SceneManager.LoadScene(sceneName);
    }

}
