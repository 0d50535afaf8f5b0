/*
 * One sorting-hat round from JSON: a name and its questions.
 */
using UnityEngine;

[System.Serializable]
public class HatRoundData
{

    public string name;
    public HatQuestionData[] questions;
}
