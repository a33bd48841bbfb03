using UnityEngine;
/// <summary>
/// Track button named by its track number: selecting it saves the track, updates the track menu
/// and moves the highlight onto it.
/// </summary>
public class levelseelctbuttons : MonoBehaviour
{
    public bool selectthis;
    public GameObject selectlevel;
    public GameObject highlight;

    public void OnMouseDown()
    {
        selectthis = true;
    }

    public void Update()
    {
        if (selectthis)
        {
            int n = int.Parse(gameObject.name);
            selectrace menu = selectlevel.GetComponent<selectrace>();
            PlayerPrefs.SetInt("raceselected", n);
            PlayerPrefs.SetString("racename", menu.scenenames[n]);
            PlayerPrefs.SetString("racenametemp", menu.scenenames[n]);
            menu.selectedrace = n;
            if (GameObject.Find("highlight"))
                Object.DestroyObject(GameObject.Find("highlight"));
            GameObject copy = (GameObject)Object.Instantiate(highlight, transform.position, Quaternion.identity);
            copy.name = "highlight";
            selectthis = false;
        }
    }
}
