using UnityEngine;

/// <summary>
/// Holds the car where it was placed until release is set.
/// </summary>
[System.Serializable]
public class freeze : MonoBehaviour {

	public bool release;
	private Vector3 hold;

	public virtual void Awake() {
		hold = transform.position;
	}

	public virtual void Update() {
		if (!release) {
			transform.position = hold;
			rigidbody.velocity = Vector3.zero;
		}
	}
}
