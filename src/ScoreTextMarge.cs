/*
 * Holds the static score, button count and high score, loading the high score from PlayerPrefs at
 * Start and saving it on destroy. Each point also raises CameraManager.speedScore, which the
 * camera uses to speed up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreTextMarge : MonoBehaviour
{

    public static int score = 0;
    public static int Margehighscore;
	public static int buttonScore;
    public Text scoreText;

    public static void AddPoint()
    {
        score = score + 1;
        CameraManager.speedScore = CameraManager.speedScore + 1;
        if (score > Margehighscore)
            Margehighscore = score;
    }

	public static void FoundButton()
	{
		buttonScore += 1;
	}

    // Use this for initialization
    void Start()
    {
        score = 0;
		buttonScore = 0;
        Margehighscore = PlayerPrefs.GetInt(("marge_highscore"), 0);
    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt(("marge_highscore"), Margehighscore);
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Score: " + score + "\nHighscore: "+ Margehighscore + "\nButtons: " + buttonScore;
    }

}
