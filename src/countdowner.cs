/*
 * After timeOut seconds, activates kovetkezo and destroys its own object. If kovetkezo is the
 * object named GO, its go component is enabled first.
 */
using UnityEngine;
using System;

[System.Serializable]
public class countdowner : MonoBehaviour
{

   public float timeOut = 1.0f;
   public GameObject kovetkezo;

   public virtual void Start () {}
  
   public virtual void Awake ()
   {
       if (kovetkezo == GameObject.Find("GO")){

           ((go)kovetkezo.GetComponent(typeof(go))).enabled = true;
}

       Invoke("DestroyNow", timeOut);
   }
    
   public virtual void DestroyNow ()
   {
       kovetkezo.SetActive(true);
       UnityEngine.Object.DestroyObject(gameObject);
   }
}
