using System;

[Serializable]
public class rotatedeathcam : UnityEngine.MonoBehaviour
{
	  public float rotateSpeed = 16f;
	
	  public UnityEngine.Transform thisTransform;
	  
	  public virtual void Awake()
	  {
	    thisTransform = transform;
	  }
	
	  public virtual void Update()
	  {
	    float num = 0f;
	    UnityEngine.Quaternion quaternion = thisTransform.rotation;
	    // Zeroing x here and z below leaves only y and w, a pure turn about vertical, dropping
	    // pitch and roll.
	    quaternion.x = num;
	    UnityEngine.Quaternion quaternion2;
	    thisTransform.rotation = quaternion2 = quaternion;
	    num = 0f;
	    UnityEngine.Quaternion quaternion3 = thisTransform.rotation;
	    quaternion3.z = num;
	    UnityEngine.Quaternion quaternion4;
	    thisTransform.rotation = quaternion4 = quaternion3;
	    // Runs after tilt removal so local up is world up; rotateSpeed is degrees per second.
	    thisTransform.Rotate(0f, rotateSpeed * UnityEngine.Time.deltaTime, 0f);
	  }
}
