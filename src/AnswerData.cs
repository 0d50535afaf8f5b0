/*
 * Serializable quiz answer read from JSON: its label and whether it scores.
 */
using UnityEngine;

[System.Serializable]
public class AnswerData {
    public string answerText;
    public bool isCorrect;
}
