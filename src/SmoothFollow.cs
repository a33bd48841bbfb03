using UnityEngine;

/// <summary>
/// Race camera: stays behind and above the Player, looking at it; cammode 1..3 picks the distance
/// and height.
/// </summary>
[System.Serializable]
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public int cammode = 1;
	public float[] distance = { 6, 10, 3 };
	public float[] height = { 3, 5, 1.5f };

	public virtual void Start() {
		cammode = PlayerPrefs.GetInt("cameramode");
	}

	public virtual void Update() {
		if (!target) {
			GameObject player = GameObject.FindWithTag("Player");
			if (!player)
				return;
			target = player.transform;
		}
		transform.position = target.position - target.forward * distance[cammode - 1] + Vector3.up * height[cammode - 1];
		transform.LookAt(target);
	}
}
