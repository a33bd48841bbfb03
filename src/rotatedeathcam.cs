/*
 * Spins its object steadily about the vertical axis every frame, first removing any tilt.
 */
using System;
using UnityEngine;

[Serializable]
public class rotatedeathcam : MonoBehaviour
{
	  public float rotateSpeed = 16f;
	
	  public Transform thisTransform;
	  
	  public virtual void Awake()
	  {
	    thisTransform = transform;
	  }
	
	  public virtual void Update()
	  {
	    Quaternion rotation = thisTransform.rotation;
	    // Zeroing the quaternion's x and z parts leaves only a turn about Y.
	    rotation.x = 0f;
	    thisTransform.rotation = rotation;
	    rotation = thisTransform.rotation;
	    rotation.z = 0f;
	    thisTransform.rotation = rotation;
	    // Scaling by deltaTime makes rotateSpeed degrees per second: 16 gives one turn in 22.5
	    // seconds.
	    thisTransform.Rotate(0f, rotateSpeed * Time.deltaTime, 0f);
	  }
}
