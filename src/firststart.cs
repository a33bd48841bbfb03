/*
 * Decides at startup whether saved preferences mark a first launch and applies the stored quality
 * level, then on the first Update either seeds PlayerPrefs with defaults or leaves them, and in
 * both cases loads the selecting screen. Awake must run before Update, because Update acts on the
 * flag Awake sets. The marker written at the end of the seeding pass is what makes later launches
 * skip it. Two inspector switches change the seeding: one forces it, and one also unlocks all pimp
 * items.
 */
using UnityEngine;

public class firststart : MonoBehaviour {
	/// <summary>
	/// Raw stored marker: 0 when the key has never been written, 1 after seeding has completed.
	/// </summary>
	public int checkfirstrunnumber;
	bool firstrun = false;
	public GameObject magam;
	/// <summary>
	/// When set, the seeding pass runs on every launch even if the marker says it already ran, so
	/// settings are overwritten each time.
	/// </summary>
	public bool forcefirstrun=false;
	/// <summary>
	/// Chooses which unlock branch the seeding pass in Update takes.
	/// </summary>
	public bool everythingisunlocked=false;

	public void Awake() {
		// GetInt returns 0 for a missing key, so a fresh install reads 0 here.
		checkfirstrunnumber=PlayerPrefs.GetInt("firstrunnumber");
			// Only integers are stored, so the 0.5 comparisons split 0 and below (first run) from
			// 1 and above (already seeded). For example, a missing key gives 0, 0.5 > 0 holds, and
			// firstrun becomes true.
			if(0.5f>checkfirstrunnumber) firstrun = true;
			if(0.5f<checkfirstrunnumber) firstrun = false;

		if(forcefirstrun) firstrun = true;


		// Stored values 0, 1 and 2 map to the quality level with the same index, and any other
		// value leaves the current level untouched. On a first launch the key is missing and reads
		// 0, so level 0 applies for this session even though seeding later stores 2.
		if(PlayerPrefs.GetInt("texturequality")==0) QualitySettings.SetQualityLevel(0, true);
		if(2==PlayerPrefs.GetInt("texturequality")) QualitySettings.SetQualityLevel(2, true);
		if(1==PlayerPrefs.GetInt("texturequality")) QualitySettings.SetQualityLevel(1, true);

		}
	
	public void Update () {
		// Checked on every frame, but each branch ends by requesting a scene load.
		if(firstrun) {

			// This branch also unlocks the pimp items but does not reset best times: any stored
			// race times survive, and races with none get the default of 360.
			if(everythingisunlocked==true) {
				PlayerPrefs.SetInt("raceunlocked",16);
				PlayerPrefs.SetInt("vehicle0unlocked",1);
		PlayerPrefs.SetInt("vehicle1unlocked",1);
		PlayerPrefs.SetInt("vehicle2unlocked",1);
		PlayerPrefs.SetInt("vehicle3unlocked",1);
		
		PlayerPrefs.SetInt("vehicle4unlocked",1);
		PlayerPrefs.SetInt("vehicle5unlocked",1);
		PlayerPrefs.SetInt("vehicle6unlocked",1);
		PlayerPrefs.SetInt("vehicle7unlocked",1);
		
		PlayerPrefs.SetInt("vehicle8unlocked",1);
		PlayerPrefs.SetInt("vehicle9unlocked",1);
		PlayerPrefs.SetInt("vehicle10unlocked",1);
		PlayerPrefs.SetInt("vehicle11unlocked",1);
		
		PlayerPrefs.SetInt("vehicle12unlocked",1);
		
		PlayerPrefs.SetInt("vehicle13unlocked",1);
		PlayerPrefs.SetInt("vehicle14unlocked",1);
		PlayerPrefs.SetInt("vehicle15unlocked",1);
		
		PlayerPrefs.SetInt("vehicle16unlocked",1);
		PlayerPrefs.SetInt("vehicle17unlocked",1);
		PlayerPrefs.SetInt("vehicle18unlocked",1);
		PlayerPrefs.SetInt("vehicle19unlocked",1);
		
		PlayerPrefs.SetInt("vehicle20unlocked",1);
		
		PlayerPrefs.SetInt("pimp0unlocked",1);
		PlayerPrefs.SetInt("pimp1unlocked",1);
		PlayerPrefs.SetInt("pimp2unlocked",1);
		PlayerPrefs.SetInt("pimp3unlocked",1);
		
		PlayerPrefs.SetInt("pimp4unlocked",1);
		PlayerPrefs.SetInt("pimp5unlocked",1);
		PlayerPrefs.SetInt("pimp6unlocked",1);
		PlayerPrefs.SetInt("pimp7unlocked",1);
		
		PlayerPrefs.SetInt("pimp8unlocked",1);
		PlayerPrefs.SetInt("pimp9unlocked",1);
		PlayerPrefs.SetInt("pimp10unlocked",1);
		PlayerPrefs.SetInt("pimp11unlocked",1);
		
		PlayerPrefs.SetInt("pimp12unlocked",1);
		
		PlayerPrefs.SetInt("pimp13unlocked",1);
		PlayerPrefs.SetInt("pimp14unlocked",1);
		PlayerPrefs.SetInt("pimp15unlocked",1);
		
		PlayerPrefs.SetInt("pimp16unlocked",1);
		PlayerPrefs.SetInt("pimp17unlocked",1);
		PlayerPrefs.SetInt("pimp18unlocked",1);
		PlayerPrefs.SetInt("pimp19unlocked",1);
		
		PlayerPrefs.SetInt("pimp20unlocked",1);
		
		PlayerPrefs.SetInt("pimp21unlocked",1);
		PlayerPrefs.SetInt("pimp22unlocked",1);
		PlayerPrefs.SetInt("pimp23unlocked",1);
				
		PlayerPrefs.SetInt("pimp24unlocked",1);
		PlayerPrefs.SetInt("pimp25unlocked",1);
		PlayerPrefs.SetInt("pimp26unlocked",1);
		PlayerPrefs.SetInt("pimp27unlocked",1);
		
		PlayerPrefs.SetInt("pimp28unlocked",1);
		PlayerPrefs.SetInt("pimp29unlocked",1);
		PlayerPrefs.SetInt("pimp30unlocked",1);
		PlayerPrefs.SetInt("pimp31unlocked",1);

		PlayerPrefs.SetInt("pimp32unlocked",1);
		PlayerPrefs.SetInt("pimp33unlocked",1);
		// Covers races 0 to 24, the same range the other branch writes explicitly.
		for(int i=0; i<25; i++) PlayerPrefs.SetFloat("race"+i+"highscore",PlayerPrefs.GetFloat("race"+i+"highscore",360));


		}

			if(everythingisunlocked==false) {
				// Both branches unlock the same races and vehicles; only this branch resets
				// best times to the default.
				PlayerPrefs.SetInt("raceunlocked",16);
				PlayerPrefs.SetInt("vehicle0unlocked",1);
		PlayerPrefs.SetInt("vehicle1unlocked",1);
		PlayerPrefs.SetInt("vehicle2unlocked",1);
		PlayerPrefs.SetInt("vehicle3unlocked",1);

		PlayerPrefs.SetInt("vehicle4unlocked",1);
		PlayerPrefs.SetInt("vehicle5unlocked",1);
		PlayerPrefs.SetInt("vehicle6unlocked",1);
		PlayerPrefs.SetInt("vehicle7unlocked",1);
		
		PlayerPrefs.SetInt("vehicle8unlocked",1);
		PlayerPrefs.SetInt("vehicle9unlocked",1);
		PlayerPrefs.SetInt("vehicle10unlocked",1);
		PlayerPrefs.SetInt("vehicle11unlocked",1);

		PlayerPrefs.SetInt("vehicle12unlocked",1);			

		PlayerPrefs.SetInt("vehicle13unlocked",1);
		PlayerPrefs.SetInt("vehicle14unlocked",1);
		PlayerPrefs.SetInt("vehicle15unlocked",1);

		PlayerPrefs.SetInt("vehicle16unlocked",1);
		PlayerPrefs.SetInt("vehicle17unlocked",1);
		PlayerPrefs.SetInt("vehicle18unlocked",1);
		PlayerPrefs.SetInt("vehicle19unlocked",1);
		
		PlayerPrefs.SetInt("vehicle20unlocked",1);


		PlayerPrefs.SetFloat("race0highscore",360);
		PlayerPrefs.SetFloat("race1highscore",360);
		PlayerPrefs.SetFloat("race2highscore",360);
		PlayerPrefs.SetFloat("race3highscore",360);
		PlayerPrefs.SetFloat("race4highscore",360);
		PlayerPrefs.SetFloat("race5highscore",360);
		PlayerPrefs.SetFloat("race6highscore",360);
		PlayerPrefs.SetFloat("race7highscore",360);
		PlayerPrefs.SetFloat("race8highscore",360);
		PlayerPrefs.SetFloat("race9highscore",360);
		PlayerPrefs.SetFloat("race10highscore",360);
		PlayerPrefs.SetFloat("race11highscore",360);
		PlayerPrefs.SetFloat("race12highscore",360);
		PlayerPrefs.SetFloat("race13highscore",360);
		PlayerPrefs.SetFloat("race14highscore",360);
		PlayerPrefs.SetFloat("race15highscore",360);
		PlayerPrefs.SetFloat("race16highscore",360);
		PlayerPrefs.SetFloat("race17highscore",360);
		PlayerPrefs.SetFloat("race18highscore",360);
		PlayerPrefs.SetFloat("race19highscore",360);
		PlayerPrefs.SetFloat("race20highscore",360);		
		PlayerPrefs.SetFloat("race21highscore",360);
		PlayerPrefs.SetFloat("race22highscore",360);
		PlayerPrefs.SetFloat("race23highscore",360);
		PlayerPrefs.SetFloat("race24highscore",360);
		
				}




	
		// Common defaults are written whichever unlock branch ran, overwriting any previously
		// stored values for these keys, including the audio and graphics toggles.
		PlayerPrefs.SetInt("hp",100);

		PlayerPrefs.SetInt("cameramode",1);
		PlayerPrefs.SetInt("vehicle",0);
		PlayerPrefs.SetInt("playerselectedvehicle",0);
		PlayerPrefs.SetInt("racetype",1);
		PlayerPrefs.SetInt("therewasatutorial",0);
		PlayerPrefs.SetInt("waypoints",0);
		
		PlayerPrefs.SetInt("music",0);
		PlayerPrefs.SetInt("sfx",1);
		
		PlayerPrefs.SetInt("tiretracks",1);
		PlayerPrefs.SetInt("particles",1);
		PlayerPrefs.SetInt("hud",0);
		PlayerPrefs.SetInt("trakishadows",1);
		PlayerPrefs.SetInt("grass",1);
		
		PlayerPrefs.SetInt("unlockedvehiclesnumber",16);
		PlayerPrefs.SetInt("playedxtimes",0);
		
		
		PlayerPrefs.SetInt("deadxtimes",0);
		
		PlayerPrefs.SetFloat("volume",1);

		// Writing 1 here makes the next Awake read 1, so 0.5 < 1 holds and seeding is skipped
		// unless forcefirstrun is set.
		PlayerPrefs.SetInt("firstrunnumber",1);
		// Stored for later launches only, since the quality level was already applied in Awake
		// before this value existed.
		PlayerPrefs.SetInt("texturequality",2);
		PlayerPrefs.SetInt("racemode",1);
		PlayerPrefs.SetInt("therewasaselectingscreen",0);
		PlayerPrefs.SetInt("gamestarted",0);
		PlayerPrefs.SetInt("difficulty",1);
	




			Application.LoadLevel("selectingscreen");
	
		}
		// The block above does not change firstrun, so this branch runs only when that one did
		// not. Returning players keep all stored progress and settings except gamestarted.
		if(firstrun== false) {
		
		PlayerPrefs.SetInt("gamestarted",0);		
		Application.LoadLevel("selectingscreen");
		}

		}
}
