using UnityEngine;

/// <summary>
/// Shows the player's current lap.
/// </summary>
[System.Serializable]
public class korszamlalo : MonoBehaviour {

	public int kor = 1;

	public virtual void Update() {
		guiText.text = kor + "/3 Laps";
	}
}
