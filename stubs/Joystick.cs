// Stand-in for the on-screen touch pad script the project imports: the host sets a pad's taps and
// position, as a touch screen would. Not the real pad.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public int tapCount;
    public Vector2 position;

    public void Disable() => enabled = false;
}
