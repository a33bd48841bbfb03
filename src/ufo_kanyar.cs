/*
 * Spins this object about its Y axis each frame and destroys the assigned object once a frame
 * counter passes a limit.
 */
using System;
using UnityEngine;

[Serializable]
public class ufo_kanyar : MonoBehaviour {
	public float orbitSpeed = 60;
	public int timertol;
	public int timeot = 2000;
	public GameObject eltuntetendo;
	public Transform myTransform;

	public void Awake() {
		myTransform = transform;
	}

	public void Update() {
		myTransform.Rotate(0, orbitSpeed*Time.deltaTime, 0);
		// Counts frames rather than seconds: with the default limit of 2000, the destroy happens
		// on the 2001st frame.
		timertol++;
		if(timertol > timeot)
			Destroy(eltuntetendo);
	}
}
