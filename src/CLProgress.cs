/*
 * Stores a level counter in PlayerPrefs and raises the shared "SavedQuest" value when the stored
 * level exceeds it. Both methods perform the same write, and only getUpdatedLevel returns the
 * stored value.
 */
using UnityEngine;

public class CLProgress : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void updateLevel(string key,int currentLevel){
		currentLevel = currentLevel + 1;
		PlayerPrefs.SetInt (key, currentLevel);
		if (PlayerPrefs.GetInt (key) > PlayerPrefs.GetInt ("SavedQuest")) {
			PlayerPrefs.SetInt ("SavedQuest", PlayerPrefs.GetInt (key));
		}
	}

	/// <summary>
	/// Saves currentLevel + 1 under key, so passing 3 stores and returns 4; SavedQuest is never
	/// lowered here.
	/// </summary>
	public int getUpdatedLevel(string key,int currentLevel){
		currentLevel = currentLevel + 1;
		PlayerPrefs.SetInt (key, currentLevel);
		if (PlayerPrefs.GetInt (key) > PlayerPrefs.GetInt ("SavedQuest")) {
			PlayerPrefs.SetInt ("SavedQuest", PlayerPrefs.GetInt (key));
		}
		return PlayerPrefs.GetInt (key);
	}
}
