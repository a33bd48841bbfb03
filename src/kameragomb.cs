/*
 * On a Joystick tap or held C key, at most once per half second, steps the camera mode through 1,
 * 2 and 3. It passes the mode to the main camera's SmoothFollow and saves it in preferences.
 */
using UnityEngine;

[System.Serializable]
public class kameragomb : MonoBehaviour {

public Joystick camchange;
public int cammode = 1;
public bool valt;
public GameObject kamera;
private float idozito;
// Use this for initialization
public virtual void Start () {
	cammode = PlayerPrefs.GetInt("cameramode");
	camchange = ((Joystick)gameObject.GetComponent(typeof(Joystick)));
	kamera = GameObject.FindWithTag("MainCamera");
}

// Update is called once per frame
public virtual void Update () {
	idozito += Time.deltaTime;
	if(camchange.tapCount >= 1 || Input.GetKey("c"))
		if(idozito > 0.5)
		{
		valt = true;
		idozito= 0;
		}
	
	
	if(valt)
	{
		cammode = cammode + 1;
		// Going past 3 wraps the mode back to 1.
		if(cammode > 3)
			cammode =1;
		((SmoothFollow)kamera.GetComponent(typeof(SmoothFollow))).cammode = cammode;
		PlayerPrefs.SetInt("cameramode", cammode);
		valt = false;
	}

}
}
