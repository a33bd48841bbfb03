/*
 * Flies the player forward at a constant speed and steers it with a rotate touch pad or, if there
 * is none, with device tilt. Update moves the player first, then scales the input by rotationSpeed
 * and frame time and applies it as a rotation. OnEndGame disables the pads and this script.
 * Hitting an Empire or Tunnel object spawns an explosion and destroys the Player-tagged object.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class player_xwing_control : MonoBehaviour
{
    public Joystick moveTouchPad;
	public Joystick rotateTouchPad;
	
	public GameObject explosion;
	
	public Transform  cameraPivot;
	public float      speed                  = 2f;
	public Vector2    rotationSpeed          = new Vector2(50, 50);
	
	public float      tiltPositiveYAxis      = 0.6f;
	
	public float      tiltNegativeYAxis      = 0.4f;
	
	public float      tiltXAxisMinimum       = 0.1f;
	
	private Transform myTransform;
	
	private Vector3   cameraVelocity;
	private Vector3   velocity;

	public virtual void Start()
	{
		myTransform = (Transform)GetComponent(typeof(Transform));
		// If a PlayerSpawn-tagged object exists, the player starts there; otherwise it keeps its
		// placed position.
		GameObject respawn = GameObject.FindWithTag("PlayerSpawn");
		if(respawn)
			myTransform.position = respawn.transform.position;
		
		
    }

	public virtual void OnEndGame() 
	{
		moveTouchPad.Disable();
		if(rotateTouchPad)
			rotateTouchPad.Disable();
		enabled = false;
	}

   

    public virtual void Update()
	{
		myTransform.position += myTransform.forward * speed*Time.deltaTime;
		
		Vector2 _input = Vector2.zero;
		
		if(rotateTouchPad)
		{
			_input = rotateTouchPad.position;
		}
		else
		{
			Vector3 _tilt = Input.acceleration;
			
			float _tiltX = System.Math.Abs(_tilt.x);
			
			// Pitch comes from tilt only when z and x are both negative, and an absolute x between
			// the two thresholds gives no pitch. For example, 0.8 gives (0.8-0.6)/0.4 = 0.5, and
			// 0.2 gives -(0.4-0.2)/0.4 = -0.5.
			if(_tilt.z < 0 && _tilt.x < 0)
			{
				if(_tiltX >= tiltPositiveYAxis)
				{
					_input.y = ((_tiltX - tiltPositiveYAxis) * (1/(1-tiltPositiveYAxis)));
				}
				else if(_tiltX <= tiltNegativeYAxis)
				{
					_input.y = -(((tiltNegativeYAxis - _tiltX) * (1/tiltNegativeYAxis)));
				}
			}
			// Turning uses the signed y minus the minimum, so with a minimum of 0.1, a y of 0.55
			// gives -(0.45/0.9) = -0.5.
			if(System.Math.Abs(_tilt.y) >= tiltXAxisMinimum)
			{
				_input.x = -(((_tilt.y - tiltXAxisMinimum) * (1/(1-tiltXAxisMinimum))));
			}
			
		}
		_input.x = _input.x * rotationSpeed.x;
		_input.y = _input.y * rotationSpeed.y;
		_input *= Time.deltaTime;
		// Turns by x and pitches by y.
		myTransform.Rotate(_input.y, _input.x, 0);
    }
	
	 public virtual void OnCollisionEnter( Collision collision) 
	{
	 	
		ContactPoint contact;
		
		if(collision.gameObject.CompareTag("Empire"))
		{
			
			// The explosion is placed five units out along the first contact's normal.
			contact = collision.contacts[0];
		
			UnityEngine.Object.Instantiate(explosion, contact.point + (contact.normal *5), Quaternion.identity);
			// This destroys whichever object carries the Player tag, found by search rather than
			// taken from this component.
			UnityEngine.Object.DestroyObject(GameObject.FindWithTag("Player"));
		}
		
		if(collision.gameObject.CompareTag("Tunnel"))
		{
			contact = collision.contacts[0];
		
			UnityEngine.Object.Instantiate(explosion, contact.point + (contact.normal *5), Quaternion.identity);
			UnityEngine.Object.DestroyObject(GameObject.FindWithTag("Player"));
		}
    }
}
