using UnityEngine;

/// <summary>
/// Star currency kept under the "stars" preference. Its object is the shop popup that a failed
/// purchase opens.
/// </summary>
public class Star : MonoBehaviour {

	public static Star instance;

	// Use this for initialization
	void Start () {
		// Start sets instance, then hides the popup until a purchase fails.
		instance = this;
		gameObject.SetActive(false);
	}

	public void WonStar(int stars)
	{
		PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars", 0) + stars);
	}

	/// <summary>
	/// Spends cost stars only when the balance covers it; otherwise nothing changes.
	/// </summary>
	public bool BuyWithStar(int cost)
	{
		int stars = PlayerPrefs.GetInt("stars", 0);
		if (stars < cost)
		{
			return false;
		}
		PlayerPrefs.SetInt("stars", stars - cost);
		return true;
	}
}
