/*
 * Root object JsonUtility fills from the sortinghat file, one round per language.
 */
using UnityEngine;

[System.Serializable]
public class HatGameData {
    public HatRoundData[] allRoundData;
}
