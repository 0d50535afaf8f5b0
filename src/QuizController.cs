/*
 * Runs the timed quiz: StartGame swaps the start screen for the question view, StartQuestions
 * reads round 0 from DataController and resets timer, index and score, and ShowQuestion fills
 * pooled answer buttons. AnswerButton calls AnswerButtonClicked, which adds points and either
 * shows the next question or ends the round, while Update counts the timer down and ends the round
 * at zero. EndRound submits the score and shows the final and best scores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuizController : MonoBehaviour {

    public SimpleObjectPool answerButtonObjectPool;

    public Text questionText;
    public Text scoreDisplayText;
    public Text highScoreDisplay;
    public Text timeRemainingDisplaytext;
    public Transform answerButtonParent;

    public GameObject startButton;
    public GameObject titleText;
    public GameObject questionDisplay;
    public GameObject roundEndDisplay;
    public GameObject startDisplay;
    public GameObject UIDisplay;

    private DataController dataController;
    private RoundData currentRoundData;
    private QuestionData[] questionPool;

    private bool isRoundActive;
    private float timeRemaining;
    private int questionIndex;
    private int playerScore;

    List<GameObject> answerButtonGameObjects = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

        startDisplay.SetActive(true);
        questionDisplay.SetActive(false);
        roundEndDisplay.SetActive(false);
        UIDisplay.SetActive(false);

    }

    public void StartGame()
    {
        startDisplay.SetActive(false);
        questionDisplay.SetActive(true);
        UIDisplay.SetActive(true);
        StartQuestions();

    }

    private void StartQuestions()
    {
        dataController = FindObjectOfType<DataController>();
        currentRoundData = dataController.GetCurrentRoundData();
        questionPool = currentRoundData.questions;
        // The countdown starts at the round's limit and is shown right away, before the first
        // Update.
        timeRemaining = currentRoundData.timeLimitInSeconds;
        UpdateTimeRemainingDsiplay();

        questionIndex = 0;
        playerScore = 0;

        ShowQuestion();
        // The flag is set only after the first question is on screen, and Update's countdown runs
        // only while it is true.
        isRoundActive = true;

    }

    private void ShowQuestion()
    {
        // Earlier buttons go back to the pool first, so the list only holds the current question's
        // buttons.
        RemoveAnswerButtons();
        QuestionData questionData = questionPool[questionIndex];
        questionText.text = questionData.questionText;

        for (int i = 0; i < questionData.answers.Length; i++)
        {
            GameObject answerButtonGameObject = answerButtonObjectPool.GetObject();
            // Each button gets a random hue at the same pale saturation and brightness.
            answerButtonGameObject.GetComponent<Image>().color = Random.ColorHSV(0f, 1f, 0.1411f, 0.1411f, 0.965f, 0.965f);
            answerButtonGameObjects.Add(answerButtonGameObject);
            answerButtonGameObject.transform.SetParent(answerButtonParent);
            // The tag makes AnswerButton look up this controller and route its clicks here.
            answerButtonGameObject.tag = "quiz";

            AnswerButton answerButton = answerButtonGameObject.GetComponent<AnswerButton>();
            answerButton.Setup(questionData.answers[i]);

        }
    }

    private void RemoveAnswerButtons()
    {
        while (answerButtonGameObjects.Count > 0)
        {

            answerButtonObjectPool.ReturnObject(answerButtonGameObjects[0]);
            answerButtonGameObjects.RemoveAt(0);
        }
    }

    public void AnswerButtonClicked(bool isCorrect)
    {
        if (isCorrect)
        {
            playerScore += currentRoundData.pointsAddedForCorrectAnswer;
        }

        // Advances while a later question exists: with 5 questions, a click at index 4 checks 5 >
        // 5 and ends the round.
        if (questionPool.Length > questionIndex + 1)
        {
            questionIndex++;
            ShowQuestion();
        }
        else
        {
            EndRound();
        }
    }

    public void EndRound()
    {
        // Clearing the flag stops Update from counting down and calling EndRound again.
        isRoundActive = false;

        dataController.SubmitNewPlayerScore(playerScore);
        highScoreDisplay.text = "Score: " + playerScore.ToString() + "\nHighscore: " + dataController.GetHighestPlayerScore().ToString();

        questionDisplay.SetActive(false);
        roundEndDisplay.SetActive(true);
    }

    public void ReturnToMenu()
    {
        startDisplay.SetActive(true);
        roundEndDisplay.SetActive(false);
        UIDisplay.SetActive(false);

    }
    private void UpdateTimeRemainingDsiplay()
    {
        timeRemainingDisplaytext.text = "Time: " + Mathf.Round(timeRemaining).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (isRoundActive)
        {
            timeRemaining -= Time.deltaTime;
            UpdateTimeRemainingDsiplay();

            if (timeRemaining <= 0f)
            {
                EndRound();
            }
        }

        scoreDisplayText.text = "Score: " + playerScore.ToString();
    }
}
