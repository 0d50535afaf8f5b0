/*
 * Holds the best quiz score; DataController saves it under QuizHighestScore.
 */
using UnityEngine;

public class PlayerProgress {
    public int highestScore;
}
