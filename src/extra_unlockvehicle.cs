/*
 * Spins as a pickup and, when the player touches it, unlocks one vehicle, saves that in
 * PlayerPrefs and shows the result through the GUImessage object. Awake picks the highest index
 * from 0 to raceunlocked whose unlock flag is 0. If that index is 0, it reports that all cars are
 * unlocked and removes the pickup. Update turns the pickup and, when it is timed, removes it after
 * idozito seconds.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class extra_unlockvehicle : MonoBehaviour {
	public float rotateSpeed =90;
	/// <summary>
	/// Replaced in Awake by the saved raceunlocked value.
	/// </summary>
	int unlockedlevels=35;
	/// <summary>
	/// Index of the vehicle to unlock, chosen in Awake. A value of 0 is read as every car already
	/// being unlocked.
	/// </summary>
	int maxeztazautot=0;

	public float idozito= 60;
	public bool idozitett= true;
	public string[] vehiclenames ;
	public virtual void Awake(){
		unlockedlevels=PlayerPrefs.GetInt("raceunlocked");
		// The bound is inclusive. For example, raceunlocked 3 checks vehicles 0 to 3, and if 1 and
		// 3 are locked the index ends at 3.
		for(int i= 0; i< unlockedlevels+1; ++i){
			if (PlayerPrefs.GetInt("vehicle"+i+"unlocked")==0)
				maxeztazautot=i;
		}
		if (maxeztazautot==0) {//ha nincs meg felfedezetlen autó, akkor töri
			GameObject.Find ("GUImessage").GetComponent<message> ().szoveg.text = "All Cars Have Been Unlocked!";
			GameObject.Find ("GUImessage").GetComponent<message> ().refreshunlockstart = true;
			GameObject.Find ("powerupbutton").GetComponent<powerupbutton> ().refresh = true;

			DestroyObject (this.gameObject);
		}
	}
    public virtual void Update() {
        this.transform.Rotate(0, this.rotateSpeed*Time.deltaTime, 0);
        idozito = idozito - Time.deltaTime;
        if (idozitett) {
            // During the last second the pickup shrinks by 1.1 per second on each axis, down to
            // zero, so a unit scale vanishes just before removal.
            if (idozito < 1)
                this.transform.localScale = Vector3.Max(this.transform.localScale - new Vector3(1.1f, 1.1f, 1.1f) * Time.deltaTime, Vector3.zero);
            if (idozito < 0.001f)
                Destroy(this.gameObject);
        }
    }
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Player"))
            this.Unlockvehicle();
    }
    /// <summary>
    /// Waits six seconds, then sends messages to AD_Manager and TR_Manager, but only to those that
    /// exist in the scene.
    /// </summary>
    public virtual IEnumerator DisplayAd() {
        yield return new WaitForSeconds(6);
        if (GameObject.Find("AD_Manager")) GameObject.Find("AD_Manager").GetComponent("AD_Manager").SendMessage("ShowAdmob");
        if (GameObject.Find("TR_Manager")) GameObject.Find("TR_Manager").GetComponent("TR_Manager").SendMessage("InterstitialCalled", "UnlockVehicle");
    }
    public virtual void Unlockvehicle() {
        // This handles a vehicle already unlocked since Awake ran. The flag is then 1, so the next
        // check fails and the unlock is skipped.
        if (PlayerPrefs.GetInt("vehicle" + maxeztazautot + "unlocked") == 1) {
			GameObject.Find ("GUImessage").GetComponent<message> ().szoveg.text = "Win a Race in Career Mode and Try Again Later!";
			GameObject.Find ("GUImessage").GetComponent<message> ().refreshunlockstart = true;
			GameObject.Find ("powerupbutton").GetComponent<powerupbutton> ().refresh = true;

            DestroyObject(this.gameObject);
        }
        // vehiclenames needs an entry at this index. The unlockedvehiclesnumber count grows by one
        // for each unlock.
        if (PlayerPrefs.GetInt("vehicle" + maxeztazautot + "unlocked") == 0) {
            PlayerPrefs.SetInt("vehicle" + maxeztazautot + "unlocked", 1);
			GameObject.Find ("GUImessage").GetComponent<message> ().szoveg.text = "New vehicle: " + vehiclenames [maxeztazautot] + " Is Unlocked!";


            PlayerPrefs.SetInt("unlockedvehiclesnumber", PlayerPrefs.GetInt("unlockedvehiclesnumber") + 1);
			GameObject.Find ("GUImessage").GetComponent<message> ().refreshunlockstart = true;
			GameObject.Find ("powerupbutton").GetComponent<powerupbutton> ().refresh = true;
            
            if (GameObject.Find("TR_Manager")) GameObject.Find("TR_Manager").GetComponent("TR_Manager").SendMessage("TractorUnlocked", "vehicle" + maxeztazautot);
            DestroyObject(this.gameObject);
        }
    }
}
