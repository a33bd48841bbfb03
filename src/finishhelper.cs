/*
 * Counts player entries, found by object name rather than by tag, so that the finishzaszlo on the
 * finish-tagged object can end the race only from the third entry: Start turns canfinish off and
 * the third entry turns it back on.
 */
using System;
using UnityEngine;

[Serializable]
public class finishhelper : MonoBehaviour
{
    public GameObject finish;
    public int playerlap;
    public virtual void Start()
    {
        if (!finish)
            finish = GameObject.FindGameObjectWithTag("finish");
        ((finishzaszlo) finish.GetComponent(typeof(finishzaszlo))).canfinish = false;
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            if (!finish)
                finish = GameObject.FindGameObjectWithTag("finish");
            playerlap++;
            if (playerlap == 3)
                ((finishzaszlo) finish.GetComponent(typeof(finishzaszlo))).canfinish = true;
        }
    }
}
