/*
 * Binds one pooled answer button to either the quiz or the sorting hat, chosen by its GameObject's
 * tag: Start finds the matching controller, Setup stores an answer and shows its label, and
 * HandleClick reports the click back to that controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerButton : MonoBehaviour {

    public Text answerText;

    private AnswerData answerData;
    private HatAnswerData hatAnswerData;

    SortingHatController sortingHatController;
    QuizController quizController;

	// Use this for initialization
	void Start () {

        if (this.tag == "sortinghat")
        {
            sortingHatController = FindObjectOfType<SortingHatController>();
        }

        if (this.tag == "quiz")
        {
            quizController = FindObjectOfType<QuizController>();
        }
    }

    public void Setup(AnswerData data)
    {
        answerData = data;
        answerText.text = answerData.answerText;
    }

    public void Setup(HatAnswerData data)
    {
        hatAnswerData = data;
        answerText.text = hatAnswerData.answerText;
    }

    public void HandleClick()
    {
        if (this.tag == "sortinghat")
        {
            // Each true flag adds one to that house's tally, so one answer can count for several
            // houses before the controller moves on.
            if (hatAnswerData.ravenclaw)
            {
                sortingHatController.ravenclawAnswer();
            }
            if (hatAnswerData.gryffindor)
            {
                sortingHatController.gryffindorAnswer();
            }
            if (hatAnswerData.slytherin)
            {
                sortingHatController.slytherinAnswer();
            }
            if (hatAnswerData.hufflepuff)
            {
                sortingHatController.hufflepuffAnswer();
            }

            sortingHatController.AnswerButtonClicked();
        }
        if (this.tag == "quiz")
        {
            quizController.AnswerButtonClicked(answerData.isCorrect);
        }
    }

}
