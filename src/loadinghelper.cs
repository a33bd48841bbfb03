using UnityEngine;

/// <summary>
/// Holds the loading screen (the object carrying racelauncher).
/// </summary>
[System.Serializable]
public class loadinghelper : MonoBehaviour {

	public GameObject loadingscreen;
}
