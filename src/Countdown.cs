/*
 * Shows a countdown on the attached GUIText as three two-digit fields. Awake draws the starting
 * value and starts a coroutine that waits one second, decrements currentTime and redraws, stopping
 * when currentTime reaches zero.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Countdown : MonoBehaviour
{
    private GUIText textfield;
    public string textTime;
    public string displayedtime;
    
    public int minutes;
    public int seconds;
    public int fraction;
    public int allowedTime = 90;
    public int currentTime;




    /// <summary>
    /// Field initializers run before this body, so currentTime starts equal to allowedTime, which
    /// is 90 by default.
    /// </summary>
    public Countdown()
    {
        currentTime = allowedTime;
    }

    public virtual void Awake ()
    {
        textfield = (GUIText)GetComponent(typeof(GUIText));
        UpdateTimerText();
        StartCoroutine_Auto(TimerTick());
    }

     public virtual void UpdateTimerText ()
    {
        // For example, 75 seconds gives minutes 1 and seconds 15, shown as 01:15 followed by the
        // fraction field.
        minutes = currentTime / 60;
        seconds = currentTime % 60;
        


        textfield.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
    }

     public virtual System.Collections.IEnumerator TimerTick ()
    {
        while (currentTime > 0)
        {
            yield return new WaitForSeconds(1);
            currentTime--;
            UpdateTimerText();
        }
    }
}
