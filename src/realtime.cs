using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Runs in edit mode but does nothing.
/// </summary>
[ExecuteInEditMode]
[Serializable]
public class realtime : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
