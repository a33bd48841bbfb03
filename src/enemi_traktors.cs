using UnityEngine;
using System;

/// <summary>
/// Opponent: turns toward target.position + Anomaly by up to turnSpeed degrees per unit travelled and
/// drives through its Rigidbody's velocity at a pace set by the saved difficulty.
/// </summary>
[System.Serializable]
public class enemi_traktors : MonoBehaviour {

	public Transform target;
	public Transform lastcheckpoint;
	public Vector3 Anomaly;
	public float speed;
	public float atlagspeed = 14;
	public float maxSpeed = 20;
	public float acceleration = 6;
	public float turnSpeed = 3;
	public bool vegzett;
	private float pace;

	public virtual void Start() {
		pace = Mathf.Lerp(atlagspeed, maxSpeed, PlayerPrefs.GetInt("difficulty") / 3f);
	}

	public virtual void Update() {
		Vector3 dir = (target.position + Anomaly - transform.position).normalized;
		Vector3 f = transform.forward;
		float angle = (float)Math.Acos(Mathf.Clamp(f.x * dir.x + f.y * dir.y + f.z * dir.z, -1f, 1f)) * Mathf.Rad2Deg;
		if (angle > 0)
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), Mathf.Min(1f, turnSpeed * speed * Time.deltaTime / angle));
		speed = Mathf.MoveTowards(speed, pace, acceleration * Time.deltaTime);
		rigidbody.velocity = transform.forward * speed;
	}
}
