/*
 * Acts as a lap checkpoint and finish trigger for a race between the player and up to eleven
 * opponents. Each opponent that enters is steered towards hova with a random offset, gets this
 * trigger as its lastcheckpoint and has its passes counted, and the Korido currentTime at its
 * third pass is kept as its race time. Player entries are filtered by the frame counter timer,
 * move the lap state held by korszamlalo and Korido forward, and call Finished on the third valid
 * pass. Finished ranks the player against the stored opponent times, writes results to PlayerPrefs
 * and hands the camera over. Start must run before the first trigger, because korok, eredmenyek
 * and thisTransform are only looked up there.
 */
using System;
using UnityEngine;

[Serializable]
public class finish_vulcan1 : MonoBehaviour
{
    /// <summary>
    /// Given to every opponent and to the dummy as their target; this class never sets it, so it
    /// must be assigned before any car arrives.
    /// </summary>
    public Transform hova;
    public GameObject korok;
    /// <summary>
    /// Counts frames since Start or since the last counted player pass, because Update adds one
    /// each frame, so the 500 threshold depends on frame rate.
    /// </summary>
    public int timer;
    /// <summary>
    /// Holds both the Korido timer and the GUIText with the running time, and both are read here.
    /// </summary>
    public GameObject ido;
    public GameObject idoscore;
    public GameObject finished;
    public GameObject eredmenyek;
    public Vector3 veletlen;
    public Transform thisTransform;
    /// <summary>
    /// Trigger entries counted per opponent, 1 to 11; the value 3 is the one that records the race
    /// time and lets Finished rank that opponent.
    /// </summary>
    public int ellen1kor;
    public int ellen2kor;
    public int ellen3kor;
    public int ellen4kor;
    public int ellen5kor;
    public int ellen6kor;
    public int ellen7kor;
    public int ellen8kor;
    public int ellen9kor;
    public int ellen10kor;
    public int ellen11kor;
    /// <summary>
    /// Counted player passes, raised only when more than 500 frames have passed since the last
    /// counted one.
    /// </summary>
    public int playerkor;
    /// <summary>
    /// Starts at 1 and gains one for each opponent that Finished finds faster than the player, so
    /// it ends as the finishing place.
    /// </summary>
    public int Playerpos = 1;
    /// <summary>
    /// Korido currentTime captured at each opponent's third pass; it stays 0 for opponents that
    /// never got there, and Finished leaves those out by also checking the pass count.
    /// </summary>
    public float ellen1racetime;
    public float ellen2racetime;
    public float ellen3racetime;
    public float ellen4racetime;
    public float ellen5racetime;
    public float ellen6racetime;
    public float ellen7racetime;
    public float ellen8racetime;
    public float ellen9racetime;
    public float ellen10racetime;
    public float ellen11racetime;
    public float playerracetime;
    /// <summary>
    /// Set once the player finishes; after that, opponent and player entries change no counts or
    /// times, so the ranking stays fixed.
    /// </summary>
    public bool raceended;
    public Transform centerforcam;
    /// <summary>
    /// PlayerPrefs keys that Finished sets to 1: ujpalya for first or second place, nyeremeny only
    /// for first.
    /// </summary>
    public string ujpalya;
    public string nyeremeny;
    public virtual void Start()
    {
        // Each is looked up by tag once; FindWithTag returns null when no object has the tag, and
        // later GetComponent calls on it would then throw.
        korok = GameObject.FindWithTag("laps");
        eredmenyek = GameObject.FindWithTag("eredmenyek");
        thisTransform = ((Transform) GetComponent(typeof(Transform)));
    }
    
    public virtual void Update()
    {
        timer++;
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // Random sideways offset handed to the opponent so cars do not all aim at the same point;
        // the int Range gives a whole number from -5 to 4, as it excludes its upper bound.
        veletlen = new Vector3(UnityEngine.Random.Range(-5, 5), 0, 2);
        // The opponent blocks for tags 1 to 11 differ only in tag and fields: steer the car on,
        // then count the pass. Components are read from the object FindWithTag returns for the
        // tag, not from other, so each tag should be on a single car.
        if (other.gameObject.CompareTag("ellenfel1") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel1").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel1").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel1").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen1kor++;
                // Only the third entry records the time, so later entries do not overwrite it.
                if (ellen1kor == 3)
                    ellen1racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel2") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel2").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel2").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel2").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen2kor++;
                if (ellen2kor == 3)
                    ellen2racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel3") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel3").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel3").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel3").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen3kor++;
                if (ellen3kor == 3)
                    ellen3racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel4") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel4").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel4").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel4").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen4kor++;
                if (ellen4kor == 3)
                    ellen4racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel5") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel5").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel5").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel5").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen5kor++;
                if (ellen5kor == 3)
                    ellen5racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel6") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel6").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel6").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel6").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen6kor++;
                if (ellen6kor == 3)
                    ellen6racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel7") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel7").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel7").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel7").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen7kor++;
                if (ellen7kor == 3)
                    ellen7racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel8") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel8").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel8").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel8").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen8kor++;
                if (ellen8kor == 3)
                    ellen8racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel9") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel9").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel9").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel9").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen9kor++;
                if (ellen9kor == 3)
                    ellen9racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel10") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel10").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel10").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel10").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen10kor++;
                if (ellen10kor == 3)
                    ellen10racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        if (other.gameObject.CompareTag("ellenfel11") && !raceended)
        {
            ((enemi_traktors) GameObject.FindWithTag("ellenfel11").GetComponent(typeof(enemi_traktors))).target = hova;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel11").GetComponent(typeof(enemi_traktors))).Anomaly = veletlen;
            ((enemi_traktors) GameObject.FindWithTag("ellenfel11").GetComponent(typeof(enemi_traktors))).lastcheckpoint = thisTransform;
            if (!raceended)
            {
                ellen11kor++;
                if (ellen11kor == 3)
                    ellen11racetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
            }
        }
        
        // The dummy is retargeted on every entry, even after the race has ended, and gets no
        // offset or checkpoint.
        if (other.gameObject.CompareTag("dummy"))
            ((dummy) GameObject.FindWithTag("dummy").GetComponent(typeof(dummy))).target = hova;
        // lastcheckpoint is updated on every entry before the race ends, even when the timer gap
        // below stops the pass from counting.
        if (other.gameObject.CompareTag("Player") && !raceended)
        {
            ((new_traki_control) GameObject.FindWithTag("Player").GetComponent(typeof(new_traki_control))).lastcheckpoint = thisTransform;
            // Entries within 500 frames of the last counted pass or of Start are not counted; at
            // 60 frames per second that is a gap of over 8 seconds.
            if (timer > 500)
            {
                timer = 0;
                playerkor++;
                // A lap change needs both the pass count and a current lap time in Korido above
                // 70; for example, a first pass with aktualiskoridolap1 at 65 raises playerkor to
                // 1 but leaves kor, lap1 and lap2 unchanged.
                if (playerkor == 1 && ((Korido) ido.GetComponent(typeof(Korido))).aktualiskoridolap1 > 70)
                {
                    ((korszamlalo) korok.GetComponent(typeof(korszamlalo))).kor = 2;
                    ((Korido) ido.GetComponent(typeof(Korido))).lap1 = false;
                    ((Korido) ido.GetComponent(typeof(Korido))).lap2 = true;
                }
                
                if (playerkor == 2 && ((Korido) ido.GetComponent(typeof(Korido))).aktualiskoridolap2 > 70)
                {
                    ((korszamlalo) korok.GetComponent(typeof(korszamlalo))).kor = 3;
                    ((Korido) ido.GetComponent(typeof(Korido))).lap2 = false;
                    ((Korido) ido.GetComponent(typeof(Korido))).lap3 = true;
                }
                
                // On the third pass the total time is stored before Finished runs, because
                // Finished compares opponents against playerracetime; raceended is set after it in
                // the same call, so no later entries are counted.
                if (playerkor == 3 && ((Korido) ido.GetComponent(typeof(Korido))).aktualiskoridolap3 > 70)
                {
                    ((korszamlalo) korok.GetComponent(typeof(korszamlalo))).kor = 3;
                    ((Korido) ido.GetComponent(typeof(Korido))).lap3 = false;
                    playerracetime = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
                    Finished();
                    raceended = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Called from the player's third counted pass. It shows the final time, stops the player,
    /// fills savehighscore from Korido, ranks the player, sets PlayerPrefs flags and moves the
    /// camera onto a new pivot.
    /// </summary>
    public virtual void Finished()
    {
        // The running time text in ido is copied into idoscore and then ido is hidden, so the
        // result shown is the last displayed time.
        idoscore.SetActive(true);
        ((GUIText) idoscore.GetComponent(typeof(GUIText))).text = ((GUIText) ido.GetComponent(typeof(GUIText))).text;
        ido.SetActive(false);
        finished.SetActive(true);
        // GetInt returns 0 for a missing key, so the first finish stores 1.
        PlayerPrefs.SetInt("playedxtimes", PlayerPrefs.GetInt("playedxtimes") + 1);
        ((new_traki_control) GameObject.FindWithTag("Player").GetComponent(typeof(new_traki_control))).maxReverseSpeed = 0;
        ((new_traki_control) GameObject.FindWithTag("Player").GetComponent(typeof(new_traki_control))).topSpeed = 0;
        ((savehighscore) eredmenyek.GetComponent(typeof(savehighscore))).enabled = true;
        ((savehighscore) eredmenyek.GetComponent(typeof(savehighscore))).korido1 = ((Korido) ido.GetComponent(typeof(Korido))).aktualiskoridolap1;
        ((savehighscore) eredmenyek.GetComponent(typeof(savehighscore))).korido2 = ((Korido) ido.GetComponent(typeof(Korido))).aktualiskoridolap2;
        ((savehighscore) eredmenyek.GetComponent(typeof(savehighscore))).korido3 = ((Korido) ido.GetComponent(typeof(Korido))).aktualiskoridolap3;
        ((savehighscore) eredmenyek.GetComponent(typeof(savehighscore))).osszido = ((Korido) ido.GetComponent(typeof(Korido))).currentTime;
        // An opponent is ahead only with exactly three passes and a strictly smaller time. For
        // example, opponents at 95.2 and 101.4 seconds and the player at 99.0 give Playerpos 2; an
        // equal time or an opponent still on two passes leaves it unchanged.
        if (ellen1kor == 3 && ellen1racetime < playerracetime)
            Playerpos++;
        if (ellen2kor == 3 && ellen2racetime < playerracetime)
            Playerpos++;
        if (ellen3kor == 3 && ellen3racetime < playerracetime)
            Playerpos++;
        if (ellen4kor == 3 && ellen4racetime < playerracetime)
            Playerpos++;
        if (ellen5kor == 3 && ellen5racetime < playerracetime)
            Playerpos++;
        if (ellen6kor == 3 && ellen6racetime < playerracetime)
            Playerpos++;
        if (ellen7kor == 3 && ellen7racetime < playerracetime)
            Playerpos++;
        if (ellen8kor == 3 && ellen8racetime < playerracetime)
            Playerpos++;
        if (ellen9kor == 3 && ellen9racetime < playerracetime)
            Playerpos++;
        if (ellen10kor == 3 && ellen10racetime < playerracetime)
            Playerpos++;
        if (ellen11kor == 3 && ellen11racetime < playerracetime)
            Playerpos++;
        // Produces text such as "Finished on 2 place".
        finished.guiText.text = "Finished on " + Playerpos + " place";
        // Playerpos is an int, so below 2.5 means place 1 or 2, and below 1.5 means place 1.
        if (Playerpos < 2.5f)
        {
            PlayerPrefs.SetInt(ujpalya, 1);
            if (Playerpos < 1.5f)
                PlayerPrefs.SetInt(nyeremeny, 1);
        }
        
        Transform player = ((Transform) GameObject.FindWithTag("Player").GetComponent(typeof(Transform)));
        // A new copy of centerforcam is placed 2 units above this trigger and parented to the
        // player so it moves with the car. SmoothFollow is then turned off and the main camera is
        // parented to the copy, keeping its world position and following the copy from then on.
        Transform camCenter = (Transform) Instantiate(centerforcam, transform.position + new Vector3(0, 2f, 0), Quaternion.identity);
        camCenter.parent = player;
        ((SmoothFollow) GameObject.FindWithTag("MainCamera").GetComponent(typeof(SmoothFollow))).enabled = false;
        ((Transform) GameObject.FindWithTag("MainCamera").GetComponent(typeof(Transform))).parent = camCenter;
    }
}
