using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class racelauncher : MonoBehaviour
{
	private String racename;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine: one second on the loading screen, then the
	/// level saved as "racename".
	/// </summary>
	public virtual IEnumerator Start()
	{
		racename = PlayerPrefs.GetString("racename");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(racename);
	}
}
