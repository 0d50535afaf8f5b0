// The shortest start: one console program doing the host's part of a scene. With no argument it
// plays the timed quiz, with "sortinghat" the sorting hat; the number typed clicks that answer.
using System;
using System.Diagnostics;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Reset(Environment.TickCount);
        if (args.Length > 0 && args[0] == "sortinghat")
        {
            SortingHatController hat = Scenes.SortingHat();
            Host.Step();
            hat.StartGame();
            Play("sortinghat", hat.questionText, null, hat.roundEndDisplay);
            Console.WriteLine("House: " + PlayerHouse.house);
            Console.WriteLine("Stars: " + PlayerPrefs.GetInt("stars"));
        }
        else
        {
            QuizController quiz = Scenes.Quiz();
            Host.Step();
            quiz.StartGame();
            Play("quiz", quiz.questionText, quiz.timeRemainingDisplaytext, quiz.roundEndDisplay);
            Console.WriteLine(quiz.highScoreDisplay.text);
        }
    }

    /// <summary>Shows each question until the round ends; the time spent typing runs as frames.</summary>
    static void Play(string tag, UnityEngine.UI.Text question, UnityEngine.UI.Text time, GameObject roundEnd)
    {
        while (!roundEnd.activeSelf)
        {
            Host.Step();
            AnswerButton[] answers = Scenes.Answers(tag);
            Console.WriteLine();
            Console.WriteLine(question.text + (time != null ? "   (" + time.text + ")" : ""));
            for (int i = 0; i < answers.Length; i++)
                Console.WriteLine("  " + (i + 1) + ". " + answers[i].answerText.text);
            Stopwatch typing = Stopwatch.StartNew();
            int choice;
            do
            {
                Console.Write("Your answer: ");
                string line = Console.ReadLine();
                if (line == null) return;
                int.TryParse(line, out choice);
            } while (choice < 1 || choice > answers.Length);
            Host.Step((int)(typing.Elapsed.TotalSeconds / 0.02));
            if (roundEnd.activeSelf)
            {
                Console.WriteLine("Time is up!");
                return;
            }
            answers[choice - 1].HandleClick();
            // The sorting hat shows the next question half a second after an answer.
            Host.Step(30);
        }
    }
}
