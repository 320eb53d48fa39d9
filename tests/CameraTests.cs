/*
 * Checks the camera rig through scripted drags, pans, pinches, waits and clicks, reading the
 * results from scene objects and TouchControl's static fields. The expected numbers in later tests
 * are offsets from the start view asserted first: a yaw of 180 degrees, a field of view of 20, and
 * a rig 300 units behind a target at height 140.
 */
using UnityEngine;
using Xunit;

/// <summary>Orbit, pan, zoom, the drift back, the view buttons and the menus' hold-off.</summary>
public class CameraTests : SceneTest
{
    /// <summary>The pan offset as the rig shows it: CameraOrbit's shift from OrbitObj.</summary>
    static Vector3 Offset() { return At("CameraOrbit") - At("OrbitObj"); }

    [Fact]
    public void StartViewFacesTheBodyFromThreeHundredUnits()
    {
        Assert.Equal(20f, Camera.main.fieldOfView);
        Near(new Vector3(0, 140, 0), At("CameraTarget"));
        Near(new Vector3(0, 140, 300), At("CameraOrbit"));
        Near(new Vector3(0, 180, 0), Obj("CameraOrbit").transform.eulerAngles);
        // The rim value should follow a ping-pong of six times the time over a range of 4, matched
        // to three decimals, and both twinkles should stay in step.
        Assert.Equal(Mathf.PingPong(Time.time * 6, 4), Rim("TwinkleR"), 3);
        Assert.Equal(Rim("TwinkleR"), Rim("TwinkleL"));
    }

    [Fact]
    public void DragTurnsOnlyTheDominantAxisWithinTheVerticalLimits()
    {
        // Each unit of horizontal drag adds 0.0025 degrees, so 100 units turn 180 into 180.25, and
        // the orbit's yaw follows.
        Run("drag 100 0");
        Assert.Equal(180.25f, TouchControl.oX, 3);
        Assert.Equal(0f, TouchControl.oY);
        Assert.Equal(180.25f, Obj("CameraOrbit").transform.eulerAngles.y, 2);

        Run("drag 0 100");
        // Vertical drag runs the other way at 0.0012 per unit, so 100 units give -0.12. The even
        // drag of 50 and 50 then moves neither axis.
        Assert.Equal(-0.12f, TouchControl.oY, 3);
        Run("drag 50 50");
        Assert.Equal(180.25f, TouchControl.oX, 3);
        Assert.Equal(-0.12f, TouchControl.oY, 3);

        // Huge drags pin the vertical value at its limits of 100 and -100.
        Run("drag 0 -100000");
        Assert.Equal(100f, TouchControl.oY);
        Run("drag 0 200000");
        Assert.Equal(-100f, TouchControl.oY);
    }

    [Fact]
    public void PanMovesAlongTheScreenScaledByDistanceAndHoldsDragsOff()
    {
        // At the start distance, 10 units of pan shift the rig by 2. A pan also holds off the drag
        // that follows, so oX stays at 180.
        Run("pan 10 0");
        Near(new Vector3(2, 0, 0), Offset());
        Run("drag 100 0");
        Assert.Equal(180f, TouchControl.oX);

        // The wait outlasts that hold-off. After zooming to 15, the vertical pan moves 1.5 and
        // downward; 1.5 is three quarters of 2, just as 15 is of 20.
        Run("wait 0.3", "click Zoom", "pan 0 10");
        Near(new Vector3(2, -1.5f, 0), Offset());
    }

    [Fact]
    public void PinchZoomsWithinItsLimits()
    {
        // Each pinch unit lowers the field of view by 0.042, so 100 gives 20 - 4.2 = 15.8. The
        // field of view is clamped to the range 5 through 45.
        Run("pinch 100");
        Assert.Equal(15.8f, Camera.main.fieldOfView, 3);
        Run("pinch 10000");
        Assert.Equal(5f, Camera.main.fieldOfView);
        Run("pinch -100000");
        Assert.Equal(45f, Camera.main.fieldOfView);
    }

    [Fact]
    public void RigThatDriftsFarOffEasesBackOntoTheTarget()
    {
        // A drag of 4000 turns the rig 10 degrees and a pan of 1000 puts it 200 off. One second
        // later the offset and target have returned, but the turn stays at 190.
        Run("drag 4000 0", "pan 1000 0", "wait 1");

        Near(Vector3.zero, Offset());
        Near(At("Body"), At("CameraTarget"));
        Assert.Equal(190f, Obj("CameraOrbit").transform.eulerAngles.y, 2);
        Assert.Equal(20f, Camera.main.fieldOfView, 2);
    }

    [Fact]
    public void ResetViewAndZoomButtons()
    {
        // Picking a point moves the view. ResetView must then restore the target, the angles, a
        // zero offset and a field of view of 20, and move both twinkles to one shared position.
        Run("click LU", "click KHUIGrid/0", "wait 1", "click ResetView", "wait 1");

        Near(new Vector3(0, 140, 0), At("CameraTarget"));
        Near(new Vector3(0, 180, 0), Obj("CameraOrbit").transform.eulerAngles);
        Near(Vector3.zero, Offset());
        Assert.Equal(20f, Camera.main.fieldOfView, 1);
        Near(new Vector3(999, 999, 999), At("TwinkleR"));
        Near(new Vector3(999, 999, 999), At("TwinkleL"));

        // Calling Reset and then FocusOn directly, with no point picked, puts the right twinkle on
        // Body.
        TouchControl.oneThis.Reset();
        TouchControl.oneThis.FocusOn();
        Near(At("Body"), At("TwinkleR"));

        Run("click Zoom");
        Assert.Equal(15f, Camera.main.fieldOfView);
    }

    [Fact]
    public void MenuClickAndHoverHoldTheGesturesOff()
    {
        // A menu click holds off drags for less than 0.3 s, and a hover holds off pinches for less
        // than 0.5 s.
        Run("click Kor", "drag 100 0");
        Assert.Equal(180f, TouchControl.oX);
        Run("wait 0.3", "drag 100 0");
        Assert.Equal(180.25f, TouchControl.oX, 3);

        Run("hover LU02", "pinch 100");
        Assert.Equal(20f, Camera.main.fieldOfView);
        Run("wait 0.5", "pinch 100");
        Assert.Equal(15.8f, Camera.main.fieldOfView, 3);

        // After LimitTouchCon, neither a pan nor a tap gets through: the offset stays zero and no
        // meridian name is set.
        TouchControl.oneThis.LimitTouchCon();
        Run("pan 10 0", "tap Points1/LU_R/LU1");
        Near(Vector3.zero, Offset());
        Assert.Null(khClick.CurKRName);
    }
}
