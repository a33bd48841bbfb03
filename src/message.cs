using UnityEngine;
/// <summary>
/// On-screen message: after refreshunlockstart is set, szoveg's text stays for showtime seconds
/// and is then cleared.
/// </summary>
public class message : MonoBehaviour
{
    public GUIText szoveg;
    public bool refreshunlockstart;
    public float showtime = 3;
    private float timer;

    public void Update()
    {
        if (refreshunlockstart)
        {
            timer = showtime;
            refreshunlockstart = false;
        }
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
                szoveg.text = "";
        }
    }
}
