/*
 * Root object JsonUtility fills from the quiz file, holding every round.
 */
using UnityEngine;

[System.Serializable]
public class GameData {
    public RoundData[] allRoundData;
}
