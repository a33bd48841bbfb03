using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class racelauncher : MonoBehaviour
{
	private String racename;

	public racelauncher () {}

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, pausing one second.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
	}
	public virtual void Main()
	{
	}
}
