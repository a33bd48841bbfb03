using UnityEngine;

/// <summary>
/// Keeps the camera looking at the object tagged "dummy".
/// </summary>
[System.Serializable]
public class followdummy : MonoBehaviour {

	public virtual void Update() {
		GameObject dummy = GameObject.FindWithTag("dummy");
		if (dummy)
			transform.LookAt(dummy.transform);
	}
}
