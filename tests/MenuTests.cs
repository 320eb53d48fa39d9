/*
 * Walks the point menu from a tab click to a point pick and checks the menu grid, the loaded text,
 * camera focus, the twinkle markers, the path movers and the rulers. A meridian tab fills KHUIGrid
 * with one khClick per point and sets khClick's static current name and point root. Picking a
 * point then loads its text and shows that meridian's waypoint path. After about a second it also
 * focuses the camera and the twinkles on the point. The path tests read
 * WaypointMove.currentWaypoint and WaypointManage.TweenPartNum to follow the parts as they advance
 * in turn.
 */
using UnityEngine;
using Xunit;

/// <summary>Meridian tab, menu pick, path animation, rulers and the second point set.</summary>
public class MenuTests : SceneTest
{
    [Fact]
    public void MeridianTabFillsThePointMenuAndMarksTheTab()
    {
        // Clicking LU twice after Combi must still leave exactly three buttons, numbered 0 to 2
        // and holding LU1 to LU3.
        Run("click Combi", "click LU", "click LU");

        Transform grid = Obj("KHUIGrid").transform;
        Assert.Equal(3, grid.childCount);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i, grid.GetChild(i).GetComponent<khClick>().No);
            Assert.Equal("LU" + (i + 1), grid.GetChild(i).GetChild(0).name);
        }
        Assert.Equal("중부", Text("KHUIGrid/0/LU1"));
        // The buttons run downward, and the third one sits at y -80.
        Assert.Equal(-80f, At("KHUIGrid/2").y);
        Assert.Equal("LU", khClick.CurKRName);
        // Points1 is the point root unless the second point set is switched on, as the last test
        // shows.
        Assert.Same(Obj("Points1"), khClick.MeriPointRoot);
        Assert.True(Obj("TabMenu/LU/On").activeSelf);
        Assert.Equal(Color.white, Colour("TabMenu/LU/KorLabel"));
        Assert.Equal(UILabel.Effect.Shadow, Obj("TabMenu/LU/EngLabel").GetComponent<UILabel>().effectStyle);
        Assert.False(Obj("TabMenu/Combi/On").activeSelf);
        Assert.Equal(Color.black, Colour("TabMenu/Combi/KorLabel"));
        Assert.True(Obj("SubTitleMenu").activeSelf);
        Assert.False(Obj("CombiMenu").activeSelf);
        Assert.Equal("Menu_button_on_1", Sprite("SubTitleSpr"));
        Assert.Equal("수태음폐경", Text("SubTitleLabel"));
    }

    [Fact]
    public void MenuPickLoadsTheTextStartsThePathAndFocusesThePoint()
    {
        // The scroll starts off the top, so the pick's reset of it to zero can be seen.
        Obj("KorScroll").GetComponent<UIScrollView>().dragAmount = new Vector2(0, 1);
        Run("click LU", "click KHUIGrid/1");

        Assert.Equal("MenuSub_On", Sprite("KHUIGrid/1"));
        Assert.Equal("MenuSub_Off", Sprite("KHUIGrid/0"));
        Assert.Equal("운문 (LU2)", Text("TitleKor"));
        Assert.StartsWith("위치: 쇄골 아래", Text("KorBody"));
        Assert.Equal("Yunmen (LU2)", Text("TitleEng"));
        Assert.StartsWith("Location: in the infraclavicular fossa", Text("EngBody"));
        Assert.Equal(Vector2.zero.ToString(), Obj("KorScroll").GetComponent<UIScrollView>().dragAmount.ToString());
        // Only the picked meridian's path in the first waypoint set is shown, and the combination
        // marker is expected at (-9999, -9999, 9999).
        Assert.True(Obj("Waypoints1/LU").activeSelf);
        Assert.False(Obj("Waypoints1/LI").activeSelf);
        Assert.False(Obj("Waypoints2/LU").activeSelf);
        Near(new Vector3(-9999, -9999, 9999), At("TwinkleCombi/Marker0"));

        // After one second the camera targets the right-side point, tilts 10 degrees and zooms to
        // 12. A twinkle sits on each side, the left one at scale 2 and tinted with the right
        // point's colour.
        Run("wait 1");
        Near(At("Points1/LU_R/LU2"), At("CameraTarget"));
        Near(new Vector3(10, 180, 0), Obj("CameraOrbit").transform.eulerAngles);
        Assert.Equal(12f, Camera.main.fieldOfView, 1);
        Near(At("Points1/LU_R/LU2"), At("TwinkleR"));
        Near(At("Points1/LU_L/LU2"), At("TwinkleL"));
        Assert.Equal(2f, Obj("TwinkleL").transform.localScale.x);
        Assert.Equal(Obj("Points1/LU_R/LU2").GetComponent<Renderer>().material.color, Obj("TwinkleL").GetComponent<Renderer>().material.GetColor("_ColorTint"));
    }

    [Fact]
    public void MidlineMeridianPutsBothMarkersOnOnePoint()
    {
        // GV has a single point group, so both twinkles are expected on GV2.
        Run("click GV", "click KHUIGrid/1", "wait 1");

        Near(At("Points1/GV/GV2"), At("TwinkleR"));
        Near(At("Points1/GV/GV2"), At("TwinkleL"));
    }

    [Fact]
    public void PathRestartsOnlyWhenTheMeridianChanges()
    {
        // After 0.2 s the first mover has gone from waypoint 4 to 6. Picking LU3 leaves it there,
        // but leaving for LI and coming back restarts it at 4.
        Run("click LU", "click KHUIGrid/0", "wait 0.2");
        WaypointMove mover = Obj("Waypoints1/LU/Part0/Mover0").GetComponent<WaypointMove>();
        Assert.Equal(6, mover.currentWaypoint);

        Run("click KHUIGrid/2");
        Assert.Equal(6, mover.currentWaypoint);

        Run("click LI", "click KHUIGrid/0");
        Assert.False(Obj("Waypoints1/LU").activeSelf);
        Run("click LU", "click KHUIGrid/0");
        Assert.Equal(4, mover.currentWaypoint);
    }

    [Fact]
    public void PathMoversRunPartAfterPartAndWrap()
    {
        // A pick starts the first part's mover at waypoint 4 with its trail off. At 0.2 s it sits
        // on path[4] with the trail on.
        Run("click LU", "click KHUIGrid/0");
        WaypointManage manage = Obj("Waypoints1/LU").GetComponent<WaypointManage>();
        WaypointMove first = Obj("Waypoints1/LU/Part0/Mover0").GetComponent<WaypointMove>();
        WaypointMove second = Obj("Waypoints1/LU/Part1/Mover0").GetComponent<WaypointMove>();
        Assert.Equal(4, first.currentWaypoint);
        Assert.False(first.GetComponent<TrailRenderer>().enabled);

        Run("wait 0.2");
        Near(first.path[4], first.transform.position);
        Assert.True(first.GetComponent<TrailRenderer>().enabled);

        // By 2.3 s the manager has moved to part 1. The first mover is reset to 0 with its trail
        // off, and the second starts at 4.
        Run("wait 2.1");
        Assert.Equal(1, manage.TweenPartNum);
        Assert.Equal(0, first.currentWaypoint);
        Assert.False(first.GetComponent<TrailRenderer>().enabled);
        Assert.Equal(4, second.currentWaypoint);

        // After part 1 the manager wraps back to part 0 and the first mover runs again.
        Run("wait 2.3");
        Assert.Equal(0, manage.TweenPartNum);
        Assert.Equal(6, first.currentWaypoint);
    }

    [Fact]
    public void RulersShowForTheFocusedPointWhileSwitchedOn()
    {
        // Rulers stay hidden until Ruler is switched on, then follow the focused point. Picking
        // LU2 swaps Ruler_LU1 for Ruler_LU2, and switching Ruler off hides it.
        Run("click LU", "click KHUIGrid/0");
        Assert.False(Obj("Ruler_LU1").activeSelf);

        Run("click Ruler");
        Assert.True(Obj("Ruler_LU1").activeSelf);
        Run("click KHUIGrid/1");
        Assert.False(Obj("Ruler_LU1").activeSelf);
        Assert.True(Obj("Ruler_LU2").activeSelf);

        Run("click Ruler");
        Assert.False(Obj("Ruler_LU2").activeSelf);
    }

    [Fact]
    public void SecondPointSetServesPicksWhenSet()
    {
        // With jessi on, picks use Points2 and Waypoints2 in place of the first set.
        Run("jessi on", "click LU", "click KHUIGrid/0", "wait 1");

        Assert.Same(Obj("Points2"), khClick.MeriPointRoot);
        Near(At("Points2/LU_R/LU1"), At("TwinkleR"));
        Assert.True(Obj("Waypoints2/LU").activeSelf);
        Assert.False(Obj("Waypoints1/LU").activeSelf);
    }
}
