/*
 * Runs once at Start: turns off shadows on the light tagged nap unless trakishadows is stored as 1
 * or more, then removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class realtimeshadowswitch : MonoBehaviour
{
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("trakishadows") < 0.5f)
		{
			((Light)GameObject.FindWithTag("nap").GetComponent(typeof(Light))).shadows = LightShadows.None;
		}
		UnityEngine.Object.DestroyObject(this);
	}
}
