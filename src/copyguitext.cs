/*
 * Every frame, copies the text of another GUIText onto this object's GUIText.
 */
using UnityEngine;

public class copyguitext : MonoBehaviour {

	public GUIText copythis;
	
	public void Update(){

		gameObject.guiText.text = copythis.guiText.text;
		
	}

		
	}
