/*
 * Destroys its own GameObject once it is more than tavoli units from the object named Player. It
 * also disables its audio when the sfx preference is below 0.5.
 */
using System;
using UnityEngine;

[Serializable]
public class FarObjectDestructor : MonoBehaviour
{
	public Transform myTransform;
	
	public Transform target;
	
	public float tavoli = 60f;
	
	public virtual void Start()
	{
		myTransform = gameObject.transform;
		
		target = GameObject.Find("Player").transform;
		
		if(audio != null && PlayerPrefs.GetInt("sfx") < 0.5)
			audio.enabled = false;
	}
	
    public virtual void Update()
	{
        // After Player is destroyed, target tests false and nothing more is removed.
        if(target)
		{
			float _tavolsag = (target.position-myTransform.position).magnitude; 
			
			if(_tavolsag > tavoli)
				UnityEngine.Object.DestroyObject(gameObject);
		}
		
	}
}
