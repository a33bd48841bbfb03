using UnityEngine;
/// <summary>
/// Setting refresh empties the powerup name shown on the "powerupname" label.
/// </summary>
public class powerupbutton : MonoBehaviour
{
    public bool refresh;

    public void Update()
    {
        if (refresh)
        {
            GameObject.Find("powerupname").guiText.text = "";
            refresh = false;
        }
    }
}
