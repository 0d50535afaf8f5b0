/*
 * Sorting-hat answer from JSON: its label and one flag per house.
 */
using UnityEngine;

[System.Serializable]
public class HatAnswerData {
    public string answerText;
    public bool ravenclaw;
    public bool gryffindor;
    public bool slytherin;
    public bool hufflepuff;
}
