using UnityEngine;

/// <summary>
/// Holds a start grid for raceruler: the grid slots (0 for the player) and the first target.
/// </summary>
[System.Serializable]
public class pozhelper : MonoBehaviour {

	public Transform[] poziciok;
	public Transform kezdetiitany;
}
