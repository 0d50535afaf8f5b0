using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the names of the scenes in the build, so level managers can tell if a next level exists.
/// </summary>
public class GeneralManager : MonoBehaviour {

	public static GeneralManager instance;
	public List<string> scenesInBuild;

	// Use this for initialization
	void Start () {
		instance = this;
		scenesInBuild = new List<string>();
		for(int i = 1; i < SceneManager.sceneCountInBuildSettings; i++)
		{
			string scenePath = SceneUtility.GetScenePathByBuildIndex(i);
			int slash = scenePath.LastIndexOf("/");
			// Keeps only the file name, e.g. "Assets/Scenes/platform3.unity" becomes "platform3".
			scenesInBuild.Add(scenePath.Substring(slash + 1, scenePath.LastIndexOf(".") - slash - 1));
		}
	}
}
