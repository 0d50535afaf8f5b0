/*
 * Loads the quiz rounds from a JSON text asset in Resources at Start and keeps the best quiz
 * score, read from and written to PlayerPrefs under QuizHighestScore. Round 0 serves the quiz and
 * round 1 the sorting hat, so the file needs at least two rounds for the second getter.
 */
using UnityEngine;

public class DataController : MonoBehaviour {

    private RoundData[] allRoundData;
    private PlayerProgress playerProgress;

    public string gameDataFileName = "data";

    // Use this for initialization
    void Start () {

        LoadGameData();
        LoadPlayerProgress();
    }

    public RoundData GetCurrentRoundData()
    {
        return allRoundData[0];
    }

    public RoundData SortingHatRoundData()
    {
        return allRoundData[1];
    }

    public void SubmitNewPlayerScore(int newScore)
    {
        // Only a strictly higher score is stored: with a best of 30, submitting 30 writes nothing.
        if(newScore > playerProgress.highestScore)
        {
            playerProgress.highestScore = newScore;
            SavePlayerProgress();
        }
    }

    public int GetHighestPlayerScore()
    {
        return playerProgress.highestScore;
    }

    private void LoadPlayerProgress()
    {
        // A fresh PlayerProgress starts at 0, which stays the best score when the key is absent.
        playerProgress = new PlayerProgress();

        if (PlayerPrefs.HasKey("QuizHighestScore"))
        {
            playerProgress.highestScore = PlayerPrefs.GetInt("QuizHighestScore");
        }
    }

    private void SavePlayerProgress()
    {
        PlayerPrefs.SetInt("QuizHighestScore", playerProgress.highestScore);
    }

    private void LoadGameData()
    {
        TextAsset jsonTextFile = Resources.Load<TextAsset>(gameDataFileName);


        if (Resources.Load<TextAsset>(gameDataFileName) != null)
        {
            string dataAsJson = jsonTextFile.text;

            GameData loadedData = JsonUtility.FromJson<GameData>(dataAsJson);

            allRoundData = loadedData.allRoundData;
        }
        else
        {
            Debug.LogError("Cannot load game data!");
        }
    }

}
