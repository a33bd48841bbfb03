/*
 * Each frame, turns this object gradually toward a target and moves it forward at a fixed speed.
 */
using UnityEngine;

[System.Serializable]
public class dummy : MonoBehaviour {

	public Transform target;
	public float moveSpeed = 18;
	public Transform thisTransform;
	
	public virtual void Awake() {
		thisTransform = transform;
	}
	
	public virtual void Update() {
		// Each frame closes a fraction of the remaining turn, about 3 × deltaTime.
		thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(target.position - thisTransform.position), (3 * Time.deltaTime));
		// Moves along the current facing, not straight at the target.
		thisTransform.position += ((thisTransform.forward * moveSpeed) * Time.deltaTime);
	}
}
