/*
 * Counts points and keeps a high score in PlayerPrefs. Start loads the high score, and AddPoint
 * raises the score, hippogriffFlight.speedScore, and the high score when it is beaten. Update
 * shows both values, and OnDestroy writes the high score back.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{

    public static int score = 0;
    public static int highscore;
    public Text scoreText;

    public static void AddPoint()
    {
        score = score + 1;
        hippogriffFlight.speedScore = hippogriffFlight.speedScore + 1;
        if (score > highscore)
            highscore = score;
    }

    // Use this for initialization
    void Start()
    {
        score = 0;
        highscore = PlayerPrefs.GetInt(("hipp_highscore"), 0);
    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt(("hipp_highscore"), highscore);
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Score: " + score + "\nHighscore: "+ highscore;
    }

}
