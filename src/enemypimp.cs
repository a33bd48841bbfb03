/*
 * Reads the playwithpimps preference at start, then activates one random pimek entry or destroys
 * this object.
 */
using UnityEngine;

public class enemypimp : MonoBehaviour {
	
	public GameObject[] pimek;
	public bool kellenek = true;
	
	public void Start(){
		// Values other than 0 or 1 keep kellenek's inspector setting.
		if (PlayerPrefs.GetInt("playwithpimps")==0)
		   kellenek=false;
		if (PlayerPrefs.GetInt("playwithpimps")==1)
		   kellenek=true;   
		if (kellenek)
		 pimek[UnityEngine.Random.Range(0,pimek.Length)].SetActive(true);
		if (!kellenek)
		 Object.DestroyObject(gameObject);
	}
		
	}
