using UnityEngine;

/// <summary>
/// Race clock: counts the total time and the time of the current lap, and shows the total.
/// </summary>
[System.Serializable]
public class Korido : MonoBehaviour {

	public float currentTime;
	public float aktualiskoridolap1;
	public float aktualiskoridolap2;
	public float aktualiskoridolap3;
	public bool lap1 = true;
	public bool lap2;
	public bool lap3;

	public virtual void Update() {
		currentTime += Time.deltaTime;
		if (lap1) aktualiskoridolap1 += Time.deltaTime;
		if (lap2) aktualiskoridolap2 += Time.deltaTime;
		if (lap3) aktualiskoridolap3 += Time.deltaTime;
		guiText.text = Ido(currentTime);
	}

	/// <summary>Shows a time in seconds as minutes:seconds:hundredths, each truncated.</summary>
	public static string Ido(float t) {
		return string.Format("{0:00}:{1:00}:{2:00}", Mathf.Floor(t / 60), Mathf.Floor(t % 60), Mathf.Floor((t * 100) % 100));
	}
}
