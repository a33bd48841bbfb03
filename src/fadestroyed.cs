/*
 * Turns a fixed prop into a physics object when a player, an opponent, an explosion, a shield or a
 * hatraltato-tagged object hits it fast enough. The prop gets a Rigidbody of mass suly. If eltunik
 * is set it also gets a FarObjectDestructor, and an optional mit prefab spawns three units above
 * it. The prop is then untagged and this script removes itself, so the change happens only once.
 */
using UnityEngine;
using System;

[Serializable]
public class fadestroyed : MonoBehaviour
{
    public float suly =1000	;
    public Transform mit ;
    public float torosebesseg =10;
    public bool eltunik =true;
    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("ellenfel1") || other.gameObject.CompareTag("ellenfel2") || other.gameObject.CompareTag("ellenfel3") || other.gameObject.CompareTag("ellenfel4") || other.gameObject.CompareTag("ellenfel5") || other.gameObject.CompareTag("ellenfel6") || other.gameObject.CompareTag("ellenfel7") || other.gameObject.CompareTag("ellenfel8") || other.gameObject.CompareTag("ellenfel9") || other.gameObject.CompareTag("ellenfel10") || other.gameObject.CompareTag("ellenfel11") || other.gameObject.CompareTag("ellenfel12") || other.gameObject.CompareTag("ellenfel13") || other.gameObject.CompareTag("ellenfel14") || other.gameObject.CompareTag("ellenfel15") || other.gameObject.CompareTag("ellenfel16") || other.gameObject.CompareTag("ellenfel17") || other.gameObject.CompareTag("ellenfel18") || other.gameObject.CompareTag("explosion") || other.gameObject.CompareTag("shield") || other.gameObject.CompareTag("hatraltato"))
        {
            // The speed tested is the other object's speed, not the prop's. With the default 10, a
            // hit at 12 units per second qualifies and one at 8 does not.
            if (other.gameObject.rigidbody.velocity.magnitude > this.torosebesseg)
            {
                this.transform.gameObject.AddComponent(typeof(Rigidbody));
                ((Rigidbody)this.transform.gameObject.GetComponent(typeof(Rigidbody))).mass = this.suly;
                if (this.eltunik)
                    this.transform.gameObject.AddComponent(typeof(FarObjectDestructor));
                if (this.mit)
                    Instantiate(this.mit, this.transform.position + new Vector3(0, 3, 0), this.transform.rotation);
                this.gameObject.tag = "Untagged";
                // This removes only this component, so the prop stays in the scene with its new
                // Rigidbody.
                Destroy(this);
            }
        }
    }
}
