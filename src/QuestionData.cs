/*
 * One quiz question from JSON: its text and its answer choices.
 */
using UnityEngine;

[System.Serializable]
public class QuestionData {

    public string questionText;
    public AnswerData[] answers;
}
