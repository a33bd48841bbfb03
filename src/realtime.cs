/*
 * Component set to run in edit mode, with an empty Update.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class realtime : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
