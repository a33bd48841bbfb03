/*
 * Player drive: speed ramps with up and down and eases to zero with neither, turning is scaled by
 * speed, and the Rigidbody velocity is set from the heading each frame.
 */
using UnityEngine;

/// <summary>
/// The player's car: arrow keys drive it through its Rigidbody's velocity.
/// </summary>
[System.Serializable]
public class new_traki_control : MonoBehaviour {

	public Transform target;
	public Transform lastcheckpoint;
	public float topSpeed = 20;
	public float maxReverseSpeed = 5;
	public float acceleration = 10;
	/// <summary>Degrees turned per unit travelled.</summary>
	public float turnSpeed = 3;
	public float speed;
	public bool dead;
	public bool finished;
	public int health;
	public Texture[] textureoriginal;

	public virtual void Awake() {
		// The colour comes from the saved "choosedcolor", which must index into textureoriginal.
		renderer.material.mainTexture = textureoriginal[PlayerPrefs.GetInt("choosedcolor")];
	}

	public virtual void Start() {
		health = PlayerPrefs.GetInt("hp");
	}

	public virtual void Update() {
		if (Input.GetKey("up"))
			speed += acceleration * Time.deltaTime;
		else if (Input.GetKey("down"))
			speed -= acceleration * Time.deltaTime;
		else
			speed = Mathf.MoveTowards(speed, 0, acceleration * Time.deltaTime);
		// The clamp keeps speed between -5 and 20 by default.
		speed = Mathf.Clamp(speed, -maxReverseSpeed, topSpeed);
		if (Input.GetKey("left"))
			transform.Rotate(0, -turnSpeed * speed * Time.deltaTime, 0);
		if (Input.GetKey("right"))
			transform.Rotate(0, turnSpeed * speed * Time.deltaTime, 0);
		rigidbody.velocity = transform.forward * speed;
	}
}
