using UnityEngine;

/// <summary>
/// Holds the lap counter text for finishzaszlo.
/// </summary>
[System.Serializable]
public class guihelper : MonoBehaviour {

	public GameObject laps;
}
