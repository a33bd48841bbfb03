/*
 * Spins the object this script is attached to about its vertical axis every frame, and keeps the
 * object named "Camera" at the local position it had when Awake ran. Start also picks one of the
 * width-based GUI skins, using the same thresholds as the other menu scripts.
 */
using UnityEngine;
public class selectcamrotator : MonoBehaviour
{
	public float rotateSpeed = 33.0f;
	public Transform thisTransform;
    private Vector3 campoztemp;
    private GameObject kamera;
    public GUISkin TrakiSkin480;
    public GUISkin TrakiSkin800;
    public GUISkin TrakiSkin1024;
    public GUISkin TrakiSkin1280;
    public GUISkin TrakiSkin1920;
    public GUISkin TrakiSkin2560;
    public GUISkin TrakiSkin; 
    public void Start()
    {
        TrakiSkin = TrakiSkin480;
        // The width checks run from smallest to largest and the last one that passes wins, so a
        // width of 1200 passes 610, 910 and 1100 and ends on TrakiSkin1280.
        if (Screen.width > 610) TrakiSkin = TrakiSkin800;
        if (Screen.width > 910) TrakiSkin = TrakiSkin1024;
        if (Screen.width > 1100) TrakiSkin = TrakiSkin1280;
        if (Screen.width > 1500) TrakiSkin = TrakiSkin1920;
        if (Screen.width > 2300) TrakiSkin = TrakiSkin2560;
    }
    /// <summary>
    /// Requires a scene object named "Camera"; its local position is captured once here and
    /// re-applied every Update.
    /// </summary>
    public void Awake(){
        thisTransform = transform;
        kamera= GameObject.Find("Camera");
        campoztemp = kamera.transform.localPosition;
    }
    public void Update()
    {
        // Scaling by deltaTime makes rotateSpeed degrees per second, so the default of 33 turns
        // about 33 degrees each second whatever the frame rate.
        thisTransform.Rotate( 0, rotateSpeed * Time.deltaTime, 0 );
        kamera.transform.localPosition = campoztemp;
    }
}
