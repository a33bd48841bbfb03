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
		
		target = (Transform)(GameObject.Find("Player")).transform;
		
		// The integer pref counts as on only when it is at least 1. Otherwise this object's audio
		// is muted.
		if(((Behaviour)((Component)this).audio != null) && !(PlayerPrefs.GetInt("sfx") >= 0.5))
			((Behaviour)((Component)this).audio).enabled = false;
	}
	
    public virtual void Update()
	{
        // Without a player transform nothing is destroyed.
        if(target)
		{
			float _tavolsag = (target.position-myTransform.position).magnitude; 
			
			// Removed once more than tavoli units, 60 by default, from the player.
			if(_tavolsag > tavoli)
				UnityEngine.Object.DestroyObject(gameObject);
		}
		
	}
}
