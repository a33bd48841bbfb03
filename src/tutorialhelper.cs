using UnityEngine;

/// <summary>
/// Holds the tutorial object for race_menu.
/// </summary>
[System.Serializable]
public class tutorialhelper : MonoBehaviour {

	public GameObject tutorial;
}
