/*
 * Loads the sorting-hat rounds from the sortinghat JSON text asset and picks a round by a language
 * index kept in a static field and in PlayerPrefs. Its static helpers copy the saved house between
 * PlayerPrefs and PlayerHouse.house.
 */
using UnityEngine;

public class HatDataController : MonoBehaviour
{

    private HatRoundData[] allRoundData;
    private PlayerHouse house;
    public bool portuguese;
    public static int language;

    public string gameDataFileName = "sortinghat";

    // Use this for initialization
    void Start()
    {

        if (PlayerPrefs.HasKey("language"))
        {
            language = PlayerPrefs.GetInt("language");
        }
        else
        {
            // With no saved choice, language keeps its default 0 and that value is written so the
            // key exists next time.
            PlayerPrefs.SetInt("language", 0);
        }

        LoadGameData();
        LoadPlayerProgress();
    }

    public void SetLanguage(int langOption)
    {
        language = langOption;
        PlayerPrefs.SetInt("language", language);
    }

    public HatRoundData SortingHatRoundData()
    {
        // Rounds must be ordered by language index in the JSON; language 1 needs at least two
        // rounds.
        return allRoundData[language];
    }

    void Update()
    {
    }

    public static void LoadPlayerProgress()
    {
        if (PlayerPrefs.HasKey("house"))
        {
            PlayerHouse.house = PlayerPrefs.GetString("house");
        }
    }

    public static void SavePlayerProgress(string house)
    {
        PlayerPrefs.SetString("house", house);
    }

    private void LoadGameData()
    {
        TextAsset jsonTextFile = Resources.Load<TextAsset>(gameDataFileName);


        if (Resources.Load<TextAsset>(gameDataFileName) != null)
        {
            string dataAsJson = jsonTextFile.text;

            HatGameData loadedData = JsonUtility.FromJson<HatGameData>(dataAsJson);

            allRoundData = loadedData.allRoundData;
        }
        else
        {
            Debug.LogError("Cannot load game data!");
        }
    }

}
