// The host's part of the two quiz scenes: builds the objects each scene would hold, as the engine
// loads them from the scene file. Used by Program and by the tests.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The timed-quiz scene: DataController, QuizController with its texts, displays and
    /// answer-button pool.</summary>
    public static QuizController Quiz()
    {
        new GameObject("DataController").AddComponent<DataController>();
        QuizController quiz = new GameObject("QuizController").AddComponent<QuizController>();
        quiz.answerButtonObjectPool = AnswerButtonPool();
        quiz.questionText = Text("QuestionText");
        quiz.scoreDisplayText = Text("ScoreText");
        quiz.highScoreDisplay = Text("HighScoreText");
        quiz.timeRemainingDisplaytext = Text("TimeText");
        quiz.answerButtonParent = new GameObject("AnswerPanel").transform;
        quiz.startButton = new GameObject("StartButton");
        quiz.titleText = new GameObject("TitleText");
        quiz.questionDisplay = new GameObject("QuestionDisplay");
        quiz.roundEndDisplay = new GameObject("RoundEndDisplay");
        quiz.startDisplay = new GameObject("StartDisplay");
        quiz.UIDisplay = new GameObject("UIDisplay");
        return quiz;
    }

    /// <summary>The sorting-hat scene, with the AdManager and Star that it calls.</summary>
    public static SortingHatController SortingHat()
    {
        new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("Star").AddComponent<Star>();
        new GameObject("HatDataController").AddComponent<HatDataController>();
        SortingHatController hat = new GameObject("SortingHatController").AddComponent<SortingHatController>();
        hat.answerButtonObjectPool = AnswerButtonPool();
        hat.questionText = Text("QuestionText");
        hat.highScoreDisplay = Text("HouseText");
        hat.answerButtonParent = new GameObject("AnswerPanel").transform;
        hat.answerButtonParent.gameObject.AddComponent<Animator>();
        hat.questionPanel = new GameObject("QuestionPanel");
        hat.questionPanel.AddComponent<Animator>();
        hat.startButton = new GameObject("StartButton");
        hat.titleText = new GameObject("TitleText");
        hat.questionDisplay = new GameObject("QuestionDisplay");
        hat.roundEndDisplay = new GameObject("RoundEndDisplay");
        hat.startDisplay = new GameObject("StartDisplay");
        hat.FX = new GameObject("FX").AddComponent<ParticleSystem>();
        hat.ravenclawImage = Hidden("RavenclawImage");
        hat.gryffindorImage = Hidden("GryffindorImage");
        hat.slytherinImage = Hidden("SlytherinImage");
        hat.hufflepuffImage = Hidden("HufflepuffImage");
        hat.colorPanel = new GameObject("ColorPanel").AddComponent<Image>();
        return hat;
    }

    /// <summary>A pool whose prefab is an answer button: Image, AnswerButton and a child Text.</summary>
    static SimpleObjectPool AnswerButtonPool()
    {
        GameObject button = new GameObject("AnswerButton");
        button.AddComponent<Image>();
        GameObject label = new GameObject("Text");
        label.transform.SetParent(button.transform);
        button.AddComponent<AnswerButton>().answerText = label.AddComponent<Text>();
        SimpleObjectPool pool = new GameObject("AnswerButtonPool").AddComponent<SimpleObjectPool>();
        pool.prefab = Host.Prefab(button);
        return pool;
    }

    static Text Text(string name) => new GameObject(name).AddComponent<Text>();

    static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>The answer buttons on show, in the order they were made.</summary>
    public static AnswerButton[] Answers(string tag) =>
        System.Array.ConvertAll(GameObject.FindGameObjectsWithTag(tag), go => go.GetComponent<AnswerButton>());
}
