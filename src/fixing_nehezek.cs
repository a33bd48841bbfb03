/*
 * Pins the object to the local position it had at Awake by rewriting that position every frame,
 * undoing any movement relative to its parent.
 */
using UnityEngine;

public class fixing_nehezek : MonoBehaviour {
	
	public Vector3 postemp;

	private Transform thisTransform;

	

	public void Awake () {

	thisTransform = gameObject.GetComponent(typeof(Transform)) as Transform;

		postemp = (gameObject.GetComponent(typeof(Transform)) as Transform).localPosition;

	}


public void Update() {
	thisTransform.localPosition  = postemp;
		}
	
}
