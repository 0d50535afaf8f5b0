/*
 * Plays the quiz and sorting-hat scenes through whole rounds and checks scores, saved preferences
 * and end screens. Each test resets shared state with Build.Reset, reads the expected questions
 * from the same Resources text assets, then clicks answers and advances frames with Host.Step so
 * timed behaviour runs between assertions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class QuizTests
{
    /// <summary>
    /// Single throws unless exactly one button under the tag shows this text, so duplicate answer
    /// texts fail the test.
    /// </summary>
    static AnswerButton Answer(string tag, string text) => Scenes.Answers(tag).Single(a => a.answerText.text == text);

    [Fact]
    public void TimedRoundScoresRightAnswersKeepsTheBestAndEndsWhenTimeRunsOut()
    {
        Build.Reset();
        RoundData round = JsonUtility.FromJson<GameData>(Resources.Load<TextAsset>("data").text).allRoundData[0];
        QuizController quiz = Scenes.Quiz();
        Host.Step();
        quiz.StartGame();
        Host.Step();
        Assert.Equal(round.questions[0].questionText, quiz.questionText.text);
        Assert.Equal(round.questions[0].answers.Length, Scenes.Answers("quiz").Length);

        // Right, wrong, then right for every question after.
        for (int i = 0; i < round.questions.Length; i++)
        {
            // When i is 1, a wrong answer is picked; every other index picks a correct one.
            Answer("quiz", round.questions[i].answers.First(a => a.isCorrect == (i != 1)).answerText).HandleClick();
            Host.Step();
        }
        // One question is missed, so with 5 questions at 10 points each the expected best is 40.
        int best = (round.questions.Length - 1) * round.pointsAddedForCorrectAnswer;
        Assert.True(quiz.roundEndDisplay.activeSelf);
        Assert.Equal("Score: " + best + "\nHighscore: " + best, quiz.highScoreDisplay.text);
        Assert.Equal(best, PlayerPrefs.GetInt("QuizHighestScore"));

        quiz.ReturnToMenu();
        Assert.True(quiz.startDisplay.activeSelf);
        quiz.StartGame();
        // Steps are counted as 0.02 seconds each, so a 20-second limit gives 1000 steps: 995 here
        // leaves the round running, and 10 more passes the limit.
        Host.Step((int)(round.timeLimitInSeconds / 0.02f) - 5);
        Assert.False(quiz.roundEndDisplay.activeSelf);
        Host.Step(10);
        Assert.True(quiz.roundEndDisplay.activeSelf);
        // The timed-out round scores 0, and the stored high score must not drop to it.
        Assert.Equal("Score: 0\nHighscore: " + best, quiz.highScoreDisplay.text);
        Assert.Equal(best, PlayerPrefs.GetInt("QuizHighestScore"));
    }

    [Fact]
    public void MissingDataFileIsLogged()
    {
        Build.Reset();
        Scenes.Quiz();
        // The name is changed before the first step, so the load that runs during that step uses
        // it.
        Object.FindObjectOfType<DataController>().gameDataFileName = "missing";
        Host.Step();
        Assert.Contains("Cannot load game data!", Host.log);
    }

    [Fact]
    public void SortingSavesTheTopHouseAndPaysStarsWonOnlyTheFirstTime()
    {
        Build.Reset();
        HatRoundData[] rounds = JsonUtility.FromJson<HatGameData>(Resources.Load<TextAsset>("sortinghat").text).allRoundData;
        SortingHatController hat = null;
        for (int play = 0; play < 3; play++)
        {
            // The third sorting is played again in the second's scene, with Ravenclaw's answers.
            bool again = play == 2;
            if (!again)
            {
                SceneManager.LoadScene(0);
                hat = Scenes.SortingHat();
                Host.Step();
                // The second sorting is played in Portuguese, the language SetLanguage saves.
                Object.FindObjectOfType<HatDataController>().SetLanguage(play);
            }
            hat.StartGame();
            Host.Step();
            // The third play reuses round 1 because the language set on the second play is still
            // in effect.
            foreach (HatQuestionData question in rounds[again ? 1 : play].questions)
            {
                Assert.Equal(question.questionText, hat.questionText.text);
                Answer("sortinghat", question.answers.First(a => again ? a.ravenclaw : a.hufflepuff).answerText).HandleClick();
                // After 20 steps the same question must still be shown; by 30 steps the next one
                // should appear.
                Host.Step(20);
                Assert.Equal(question.questionText, hat.questionText.text);
                Host.Step(10);
            }
            Assert.True(hat.roundEndDisplay.activeSelf);
            Assert.Equal(again ? "Ravenclaw" : "Hufflepuff", PlayerPrefs.GetString("house"));
            Assert.True((again ? hat.ravenclawImage : hat.hufflepuffImage).activeSelf);
            Assert.Equal(again, hat.ravenclawImage.activeSelf);
            Assert.Equal(hat.starsWon + play, Build.Stars);
        }
    }
}
