/*
 * Runs the sorting-hat questionnaire and turns its answers into a house. StartGame shows the
 * questions and plays FX, StartQuestions reads the round for the current language from
 * HatDataController and zeroes four house tallies, and ShowQuestion fills pooled answer buttons.
 * AnswerButton raises tallies through the house methods, then calls AnswerButtonClicked, which
 * plays exit animations before the next question or ends the round. EndRound picks the top house,
 * breaks ties at random, saves it, shows its image and awards stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SortingHatController : MonoBehaviour {
    
    public SimpleObjectPool answerButtonObjectPool;

    public Text questionText;
    public Text highScoreDisplay;
    public Transform answerButtonParent;

    public GameObject startButton;
    public GameObject titleText;
    public GameObject questionDisplay;
    public GameObject roundEndDisplay;
    public GameObject startDisplay;
    public GameObject questionPanel;
    /// <summary>
    /// Names of the houses tied for the highest tally, filled by whichHouse and cut to one by
    /// EndRound.
    /// </summary>
    List<string> houses = new List<string>();

    private Animator questionAnim;
    private Animator answerAnim;

    private HatDataController dataController;
    private HatRoundData currentRoundData;
    private HatQuestionData[] questionPool;

    private int questionIndex;

    private int ravenclaw;
    private int gryffindor;
    private int slytherin;
    private int hufflepuff;

    private string house;
    public ParticleSystem FX;

    /// <summary>
    /// Count of finished sortings, kept in PlayerPrefs under hatEnd, which decides the star award.
    /// </summary>
    private int timesFinished;

    public GameObject ravenclawImage;
    public GameObject gryffindorImage;
    public GameObject slytherinImage;
    public GameObject hufflepuffImage;

    public Image colorPanel;
    public Color ravenclawColor;
    public Color gryffindorColor;
    public Color slytherinColor;
    public Color hufflepuffColor;

    public int starsWon = 10;

    List<GameObject> answerButtonGameObjects = new List<GameObject>();



    public void StartGame()
    {
        startDisplay.SetActive(false);
        questionDisplay.SetActive(true);
        FX.Play();
        StartQuestions();

    }
    // Use this for initialization
    void Start () {

        timesFinished = PlayerPrefs.GetInt("hatEnd", 0);

        // Needs AdManager.Instance to be set before this Start runs, or the call fails on null.
        AdManager.Instance.ShowBannerBottom();

        startDisplay.SetActive(true);
        questionDisplay.SetActive(false);
        roundEndDisplay.SetActive(false);
        questionAnim = questionPanel.GetComponent<Animator>();
        answerAnim = answerButtonParent.GetComponent<Animator>();
    }

    private void StartQuestions()
    {
        dataController = FindObjectOfType<HatDataController>();
        currentRoundData = dataController.SortingHatRoundData();
        questionPool = currentRoundData.questions;

        questionIndex = 0;
        ravenclaw = 0;
        gryffindor = 0;
        slytherin = 0;
        hufflepuff = 0;
        // Clearing leftover names from a previous sorting keeps old ties out of the next result.
        houses.Clear();
        ShowQuestion();

    }

    private void ShowQuestion()
    {
        // Both animators get an integer counter raised once per question shown, next to the start
        // triggers.
        questionAnim.SetInteger("startCount", questionAnim.GetInteger("startCount") + 1);
        answerAnim.SetInteger("startCountA", answerAnim.GetInteger("startCountA") + 1);
        RemoveAnswerButtons();
        HatQuestionData questionData = questionPool[questionIndex];
        questionText.text = questionData.questionText;
        questionAnim.SetTrigger("start");

        for (int i = 0; i < questionData.answers.Length; i++)
        {
            GameObject answerButtonGameObject = answerButtonObjectPool.GetObject();
            answerButtonGameObject.GetComponent<Image>().color = Random.ColorHSV(0f, 1f, 0.1411f, 0.1411f, 0.965f, 0.965f);
            answerButtonGameObjects.Add(answerButtonGameObject);
            // Passing false keeps the button's local position, rotation and scale under the layout
            // parent instead of its world placement.
            answerButtonGameObject.transform.SetParent(answerButtonParent, false);
            answerButtonGameObject.tag = "sortinghat";

            AnswerButton answerButton = answerButtonGameObject.GetComponent<AnswerButton>();
            answerButton.Setup(questionData.answers[i]);

        }

        answerAnim.SetTrigger("start");

    }

    private void RemoveAnswerButtons()
    {
        while (answerButtonGameObjects.Count > 0)
        {

            answerButtonObjectPool.ReturnObject(answerButtonGameObjects[0]);
            answerButtonGameObjects.RemoveAt(0);
        }
    }

    IEnumerator EndRoundAnim()
    {
        questionAnim.SetTrigger("End");
        answerAnim.SetTrigger("end");
        // The half-second wait lets the exit animations play before ShowQuestion swaps in the next
        // question, already selected by the incremented index.
        yield return new WaitForSeconds(.5f);
        ShowQuestion();

    }

    public void AnswerButtonClicked()
    {

        if (questionPool.Length > questionIndex + 1)
        {
            questionIndex++;
            // The coroutine is started by name, so renaming EndRoundAnim requires changing this
            // string.
            StartCoroutine("EndRoundAnim");

        }
        else
        {
            EndRound();
        }
    }

    public void ravenclawAnswer()
    {
        ravenclaw++;
    }

    public void gryffindorAnswer()
    {
        gryffindor++;
    }

    public void slytherinAnswer()
    {
        slytherin++;
    }

    public void hufflepuffAnswer()
    {
        hufflepuff++;
    }

    public void EndRound()
    {
        whichHouse();

        // Ties are cut at random until one remains: with Ravenclaw and Slytherin both at 3, one of
        // the two is removed and the other kept, each with equal chance.
        if(houses.Count > 1)
        {
            while (houses.Count > 1)
            {
                int room = Random.Range(0, houses.Count);
                houses.RemoveAt(room);

            }
           
        }
        house = houses[0];

        HatDataController.SavePlayerProgress(house);
        PlayerHouse.house = house;

        personalize(house);

       
        FX.Stop();

        // The first finished sorting passes starsWon, 10 by default, to WonStar; every later one
        // passes 1.
        if (timesFinished < 1)
        {
            Star.instance.WonStar(starsWon);
        }
        else
        {
            Star.instance.WonStar(1);
        }
        timesFinished++;
        PlayerPrefs.SetInt("hatEnd", timesFinished);

        questionDisplay.SetActive(false);
        roundEndDisplay.SetActive(true);
    }

    public void personalize(string houseName)
    {
       // Only the exact names whichHouse produces light an image; any other string shows none.
       if(houseName == "Ravenclaw")
        {
            ravenclawImage.SetActive(true);
        }

        if (houseName == "Slytherin")
        {
            slytherinImage.SetActive(true);
        }

        if (houseName == "Gryffindor")
        {
            gryffindorImage.SetActive(true);
        }

        if (houseName == "Hufflepuff")
        {
            hufflepuffImage.SetActive(true);
        }
    }

    public void whichHouse()
    {
        // Every house equal to the highest tally is added in a fixed order; if no answer set any
        // flag, all four tie at 0.
        int maior = Mathf.Max(new int[] { ravenclaw, gryffindor, slytherin, hufflepuff });
        if(ravenclaw == maior)
        {
            houses.Add("Ravenclaw");
        }
        if (gryffindor == maior)
        {
            houses.Add("Gryffindor");
        }
        if (slytherin == maior)
        {
            houses.Add("Slytherin");
        }
        if (hufflepuff == maior)
        {
            houses.Add("Hufflepuff");
        }
    }

}
