/*
 * Runs the finish line: it counts laps for opponents tagged ellenfel1 to ellenfel5 and for the
 * player, and works out the player's place from how many opponents finished first. Playerpos
 * starts at 0, gains one for each opponent marked vegzett and one more when the player finishes,
 * so it ends as the place. Finished freezes the timer, formats and saves the time, stores health,
 * detaches the camera and destroys this component so later entries are ignored. finishhelper may
 * switch canfinish off and on again.
 */
using System;
using UnityEngine;

[Serializable]
public class finishzaszlo : MonoBehaviour
{
    public GameObject ido;
    public GameObject placenumber;
    public int Playerpos;
    private GameObject lapsgui;
    /// <summary>
    /// Overwritten from the player's health in Finished before it is saved as hp.
    /// </summary>
    private int healthpoints = 100;
    public int selectedrace;
    public string racetime;
    public float currenttimenow;
    public float currenthighscore;
    public float minutes;
    public float seconds;
    public float fraction;
    public Transform parade;
    public Transform ooo;
    /// <summary>
    /// Must be true for the player's final pass to end the race; lap counting goes on either way.
    /// </summary>
    public bool canfinish = true;
    public int playerlap;
    public int enemy1lap;
    public int enemy2lap;
    public int enemy3lap;
    public int enemy4lap;
    public int enemy5lap;
    /// <summary>
    /// Laps counted per car; the finishing pass is the one after the count reaches this value.
    /// </summary>
    public int maxracelaps = 3;
    public virtual void Start()
    {
        selectedrace = PlayerPrefs.GetInt("raceselected");
        // Best time for the selected race; GetFloat returns 0 when the key is missing.
        currenthighscore = PlayerPrefs.GetFloat("race" + selectedrace + "highscore");
        ido = GameObject.FindWithTag("ido");
        placenumber = GameObject.FindWithTag("eredmenyek");
        // GameObject.Find needs an active object named controls with a guihelper, or this line
        // throws.
        lapsgui = ((guihelper) GameObject.Find("controls").GetComponent(typeof(guihelper))).laps;
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // Tags up to ellenfel18 pass this test, but only ellenfel1 to ellenfel5 have branches
        // below, so other tags change nothing. Cars already marked vegzett are skipped, so each
        // opponent adds to Playerpos once.
        if (other.gameObject.CompareTag("ellenfel1") || other.gameObject.CompareTag("ellenfel2") || other.gameObject.CompareTag("ellenfel3") || other.gameObject.CompareTag("ellenfel4") || other.gameObject.CompareTag("ellenfel5") || other.gameObject.CompareTag("ellenfel6") || other.gameObject.CompareTag("ellenfel7") || other.gameObject.CompareTag("ellenfel8") || other.gameObject.CompareTag("ellenfel9") || other.gameObject.CompareTag("ellenfel10") || other.gameObject.CompareTag("ellenfel11") || other.gameObject.CompareTag("ellenfel12") || other.gameObject.CompareTag("ellenfel13") || other.gameObject.CompareTag("ellenfel14") || other.gameObject.CompareTag("ellenfel15") || other.gameObject.CompareTag("ellenfel16") || other.gameObject.CompareTag("ellenfel17") || other.gameObject.CompareTag("ellenfel18"))
            if (!((enemi_traktors) other.gameObject.GetComponent(typeof(enemi_traktors))).vegzett)
            {
                // The finish check runs before the increment: with maxracelaps at 3, entries one
                // to three raise the count to 3 and the fourth marks the car as done.
                if (other.gameObject.CompareTag("ellenfel1"))
                {
                    if (enemy1lap == maxracelaps)
                    {
                        ((enemi_traktors) other.gameObject.GetComponent(typeof(enemi_traktors))).vegzett = true;
                        Playerpos++;
                    }
                    
                    if (enemy1lap < maxracelaps)
                        enemy1lap++;
                }
                
                if (other.gameObject.CompareTag("ellenfel2"))
                {
                    if (enemy2lap == maxracelaps)
                    {
                        ((enemi_traktors) other.gameObject.GetComponent(typeof(enemi_traktors))).vegzett = true;
                        Playerpos++;
                    }
                    
                    if (enemy2lap < maxracelaps)
                        enemy2lap++;
                }
                
                if (other.gameObject.CompareTag("ellenfel3"))
                {
                    if (enemy3lap == maxracelaps)
                    {
                        ((enemi_traktors) other.gameObject.GetComponent(typeof(enemi_traktors))).vegzett = true;
                        Playerpos++;
                    }
                    
                    if (enemy3lap < maxracelaps)
                        enemy3lap++;
                }
                
                if (other.gameObject.CompareTag("ellenfel4"))
                {
                    if (enemy4lap == maxracelaps)
                    {
                        ((enemi_traktors) other.gameObject.GetComponent(typeof(enemi_traktors))).vegzett = true;
                        Playerpos++;
                    }
                    
                    if (enemy4lap < maxracelaps)
                        enemy4lap++;
                }
                
                if (other.gameObject.CompareTag("ellenfel5"))
                {
                    if (enemy5lap == maxracelaps)
                    {
                        ((enemi_traktors) other.gameObject.GetComponent(typeof(enemi_traktors))).vegzett = true;
                        Playerpos++;
                    }
                    
                    if (enemy5lap < maxracelaps)
                        enemy5lap++;
                }
            }
        
        // A dead or already finished player is ignored; dead is read from other, and finished from
        // the object named Player.
        if (other.gameObject.CompareTag("Player") && !((new_traki_control) other.gameObject.GetComponent(typeof(new_traki_control))).dead && !((new_traki_control) GameObject.Find("Player").GetComponent(typeof(new_traki_control))).finished)
        {
            // Same order as for opponents: the finishing pass is the one after playerlap reaches
            // maxracelaps, and only while canfinish is true. The increment turns Playerpos into
            // the place; for example, two opponents finished first gives 3.
            if (playerlap == maxracelaps && canfinish)
            {
                ((new_traki_control) GameObject.Find("Player").GetComponent(typeof(new_traki_control))).finished = true;
                Playerpos++;
                Finished();
            }
            
            if (playerlap < maxracelaps)
            {
                playerlap++;
                // Shows text such as "2/3 Laps".
                lapsgui.guiText.text = playerlap + "/3 Laps";
            }
        }
    }
    
    public virtual void Finished()
    {
        ((Camera) GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera))).fieldOfView = 70;
        // Places 1 to 3 spawn parade at the line, and any later place spawns ooo.
        if (Playerpos <= 3)
            UnityEngine.Object.Instantiate(parade, transform.position, transform.rotation);
        if (Playerpos > 3)
            UnityEngine.Object.Instantiate(ooo, transform.position, transform.rotation);
        healthpoints = ((new_traki_control) GameObject.Find("Player").GetComponent(typeof(new_traki_control))).health;
        // The camera is unparented and SmoothFollow turned off before followdummy is added, then
        // the camera is moved to z = -10 while keeping its x and y.
        GameObject.FindWithTag("MainCamera").transform.parent = null;
        ((SmoothFollow) GameObject.FindWithTag("MainCamera").GetComponent(typeof(SmoothFollow))).enabled = false;
        GameObject.FindWithTag("MainCamera").AddComponent(typeof(followdummy));
        Vector3 cameraPosition = GameObject.FindWithTag("MainCamera").transform.position;
        cameraPosition.z = -10;
        GameObject.FindWithTag("MainCamera").transform.position = cameraPosition;
        ((place) placenumber.GetComponent(typeof(place))).placenumber = Playerpos;
        currenttimenow = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
        // Worked example: 125.37 seconds gives 2 minutes, 5 seconds and a fraction of 37, so
        // "02:05:37".
        minutes = Mathf.Floor(currenttimenow / 60);
        seconds = Mathf.Floor(currenttimenow % 60);
        fraction = Mathf.Floor((currenttimenow * 100) % 100);
        racetime = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
        ((Korido) ido.GetComponent(typeof(Korido))).enabled = false;
        // Only a strictly lower time replaces the stored best.
        if (currenttimenow < currenthighscore)
            PlayerPrefs.SetFloat("race" + selectedrace + "highscore", currenttimenow);
        PlayerPrefs.SetInt("hp", healthpoints);
        // Removing only this component stops further trigger handling while the object stays.
        UnityEngine.Object.Destroy(this);
    }
}
