/*
 * One sorting-hat question: its text and the answers shown as buttons.
 */
using UnityEngine;

[System.Serializable]
public class HatQuestionData {
    public string questionText;
    public HatAnswerData[] answers;
}
