/*
 * Turns the object each frame toward its target, and when no target is set it uses the camera
 * tagged MainCamera.
 */
using UnityEngine;
using System;

[Serializable]
public class facetocamera : MonoBehaviour
{
    public Transform target ;
	public virtual void  Update ()
{
	if (!target)
		target = GameObject.FindWithTag("MainCamera").transform;
	this.transform.LookAt(target);
}
}
