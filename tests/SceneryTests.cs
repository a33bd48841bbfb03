/*
 * Puts each scenery or game-mode script on a fresh named object, advances the host with Host.Run
 * or Host.Frame, and asserts on transforms, label text, texture offsets and which named objects
 * still exist. The names given to Put are the ones GameObject.Find checks later, so a test that
 * renames an object must change its lookup as well.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Scenery and other modes' scripts, each on an object of its own, as a scene would hold it.</summary>
public class SceneryTests : Game
{
    /// <summary>
    /// Creates a new GameObject with the given name, adds a component of type T to it and returns
    /// that component, so callers reach the object through its gameObject.
    /// </summary>
    static T Put<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    [Fact]
    public void CountdownTimerShowsNinetySecondsAndTicksDownToZero()
    {
        GUIText label = Put<GUIText>("clock");
        var countdown = label.gameObject.AddComponent<Countdown>();
        Assert.Equal("01:30:00", label.text);
        // Just over one second of run time should lower the label by exactly one second.
        Host.Run(1.02f);
        Assert.Equal("01:29:00", label.text);
        Host.Run(95);
        // Ninety-six seconds have now run against a ninety-second start, so the label and
        // currentTime must stop at zero and not go negative.
        Assert.Equal("00:00:00", label.text);
        Assert.Equal(0, countdown.currentTime);
    }

    [Fact]
    public void ShipFliesSteersByPadOrTiltStopsAtTheEndAndExplodesOnACollision()
    {
        var ship = Put<player_xwing_control>("ship");
        ship.tag = "Player";
        ship.moveTouchPad = Put<Joystick>("movepad");
        ship.rotateTouchPad = Put<Joystick>("rotatepad");
        ship.explosion = Host.Prefab(new GameObject("explosion"));
        // Holding the rotate pad fully right for one second should both move the ship more than
        // 1.5 units and swing its heading toward +x.
        ship.rotateTouchPad.position = new Vector2(1, 0);
        Host.Run(1);
        Assert.True(ship.transform.position.magnitude > 1.5f && ship.transform.forward.x > 0.7f);
        ship.rotateTouchPad = null;
        Host.Tilt(0, 1, 0);
        Host.Run(1);
        Assert.InRange(ship.transform.forward.x, -0.01f, 0.01f);
        Host.Tilt(0, 0, 0);
        GameObject wall = new GameObject("wall") { tag = "Empire" };
        wall.AddComponent<Collider>();
        wall.transform.position = ship.transform.position + ship.transform.forward * 1.5f;
        // The untagged rock sits at the ship's position, while the Empire-tagged wall is 1.5 units
        // ahead. After one frame the ship must still exist.
        new GameObject("rock").AddComponent<Collider>().transform.position = ship.transform.position;
        Host.Frame();
        Assert.NotNull(GameObject.Find("ship"));
        // After OnEndGame the ship must stay still for a full second and its move pad must be
        // disabled.
        ship.SendMessage("OnEndGame");
        Vector3 stopped = ship.transform.position;
        Host.Run(1);
        Assert.Equal(stopped, ship.transform.position);
        Assert.False(ship.moveTouchPad.enabled);
        // Re-enabling lets the ship fly into the wall. It should then be gone, and a clone of the
        // explosion prefab should be found.
        ship.enabled = true;
        Host.Run(1);
        Assert.Null(GameObject.Find("ship"));
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
    }

    [Fact]
    public void FireTexturesScrollByFramesOrBySeconds()
    {
        var fire = Put<Renderer>("fire").gameObject.AddComponent<firetexturex>();
        var fast = Put<Renderer>("fastfire").gameObject.AddComponent<firetexturex_gyors>();
        // Over this same span, one script should reach an offset of exactly 0.1 and the other
        // should reach at least 0.5.
        Host.Run(16 / 60f);
        Assert.Equal(0.1f, fire.renderer.material.mainTextureOffset.x, 4);
        Assert.True(fast.renderer.material.mainTextureOffset.x >= 0.5f);
    }

    [Fact]
    public void OrbiterTurnsAndRemovesItsObjectAfterItsFrames()
    {
        var ufo = Put<ufo_kanyar>("ufo");
        ufo.timeot = 30;
        ufo.eltuntetendo = new GameObject("beam");
        Host.Run(0.5f);
        Assert.NotNull(GameObject.Find("beam"));
        // With timeot at 30, the beam survives half a second but is gone two sixtieths of a second
        // later.
        Host.Run(2 / 60f);
        Assert.Null(GameObject.Find("beam"));
        Assert.True(ufo.transform.forward.x > 0.5f);
    }

    [Fact]
    public void ChaserTurnsTowardItsTargetAndFliesOn()
    {
        var chaser = Put<dummy>("chaser");
        chaser.target = new GameObject("target").transform;
        chaser.target.position = new Vector3(100, 0, 0);
        Host.Run(1);
        Assert.True(chaser.transform.forward.x > 0.9f && chaser.transform.position.x > 5);
    }

    [Fact]
    public void DeathCameraStaysUprightAndTurns()
    {
        var camera = Put<rotatedeathcam>("deathcam");
        camera.transform.rotation = Quaternion.Euler(30, 0, 20);
        Host.Frame();
        Vector3 heading = camera.transform.forward;
        Host.Run(1);
        Assert.Equal(0f, camera.transform.forward.y, 4);
        // For small turns, the distance between unit vectors is close to the angle in radians, and
        // 57.3 is about the number of degrees per radian. So this checks a turn of about 16° with
        // no pitch left.
        Assert.Equal(16f, Vector3.Distance(heading, camera.transform.forward) * 57.3f, 0);
    }

    [Fact]
    public void BillboardFacesTheMainCamera()
    {
        GameObject camera = new GameObject("camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(10, 0, 0);
        var board = Put<facetocamera>("board");
        Host.Frame();
        // The camera sits at +x from the board, so facing it means forward.x is 1.
        Assert.Equal(1f, board.transform.forward.x, 4);
    }

    [Fact]
    public void PinnedObjectKeepsItsLocalPosition()
    {
        GameObject crane = new GameObject("crane"), weight = new GameObject("weight");
        weight.transform.parent = crane.transform;
        weight.transform.localPosition = new Vector3(1, 2, 3);
        weight.AddComponent<fixing_nehezek>();
        // The value to restore is the one held when the component was added, not this later zero.
        weight.transform.localPosition = Vector3.zero;
        crane.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.Equal(new Vector3(1, 2, 3), weight.transform.localPosition);
    }

    [Fact]
    public void MirroredLabelShowsTheOtherLabelsText()
    {
        GUIText source = Put<GUIText>("source"), mirror = Put<GUIText>("mirror");
        mirror.gameObject.AddComponent<copyguitext>().copythis = source;
        source.text = "3/3 Laps";
        // One frame is enough for the mirror to copy the source's current text.
        Host.Frame();
        Assert.Equal("3/3 Laps", mirror.text);
    }
}
