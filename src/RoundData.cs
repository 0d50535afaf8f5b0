/*
 * One quiz round from JSON: name, time limit in seconds, points per correct answer, questions.
 */
using UnityEngine;

[System.Serializable]
public class RoundData {

    public string name;
    public int timeLimitInSeconds;
    public int pointsAddedForCorrectAnswer;
    public QuestionData[] questions;
}
