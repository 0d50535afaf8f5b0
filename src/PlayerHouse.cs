/*
 * Keeps the sorted house name in one static field, filled from PlayerPrefs or after sorting.
 */
using UnityEngine;

public class PlayerHouse {

	public static string house;
}
