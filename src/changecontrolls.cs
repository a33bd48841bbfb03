/*
 * On a Joystick tap or held V key, at most once per half second, steps the saved controlset
 * preference through 0, 1 and 2. It then asks kontrols to refresh.
 */
using UnityEngine;

[System.Serializable]
public class changecontrolls : MonoBehaviour {

public controllcheck kontrols;
public Joystick cbutton;
public float idozito;

public int cmode;
public bool valt;

public virtual void Start () {
	cmode = PlayerPrefs.GetInt("controlset");
	cbutton = (Joystick)gameObject.GetComponent(typeof(Joystick));
	
}


public virtual void Update () {

idozito += Time.deltaTime;
	if(cbutton.tapCount >= 1 || Input.GetKey("v"))
		if(idozito > 0.5)
		{
		valt = true;
		idozito= 0;
		}
	
	if(valt)
	{
		// A value past 2 wraps back to 0.
		cmode++;
		if( cmode <= 2 ){
			
		    PlayerPrefs.SetInt("controlset", cmode);
		}
		else
		{
			cmode = 0;
			PlayerPrefs.SetInt("controlset", cmode);
		}
	kontrols.refreshcontrolls = true;
	valt = false;
		
		
	}
	
	
	
	
}
}
