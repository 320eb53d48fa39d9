/*
 * Drives taps on points of the model and the history, undo, redo and search buttons, then checks
 * the history list, the title label, the menu sprite and where the camera target and both twinkle
 * markers end up. Taps are separated by 0.3 second waits, and a 1 second wait comes before
 * positions are read. An entry holds the group, the side letter and a zero-based index, so LU2 on
 * the left becomes "LU_L_1", and the midline GV2 becomes "GV__1" with an empty side.
 */
using UnityEngine;
using Xunit;

/// <summary>Taps on the model, the tap history and the search buttons.</summary>
public class TapTests : SceneTest
{
    static TapHistory History { get { return TapHistory.oneThis; } }

    [Fact]
    public void TapOnALeftPointSelectsItAndRecordsIt()
    {
        Run("tap Points1/LU_L/LU2", "wait 1");

        // One accepted tap leaves exactly one entry in the history.
        Assert.Equal(new[] { "LU_L_1" }, History.KHList);
        Assert.Equal("운문 (LU2)", Text("TitleKor"));
        Assert.Equal("MenuSub_On", Sprite("KHUIGrid/1"));
        // A left tap moves the camera target and TwinkleR onto the tapped point, and TwinkleL onto
        // the mirrored point on the right.
        Near(At("Points1/LU_L/LU2"), At("CameraTarget"));
        Near(At("Points1/LU_L/LU2"), At("TwinkleR"));
        Near(At("Points1/LU_R/LU2"), At("TwinkleL"));
    }

    [Fact]
    public void TapsAreDroppedWithinTheGateAndOnTheBody()
    {
        // A tap on the body records nothing and selects no point.
        Run("tap Body");
        Assert.Empty(History.KHList);
        Assert.Null(khClick.CurKRName);

        // The second tap comes without a wait and is dropped, while the same tap after 0.3 seconds
        // is accepted.
        Run("tap Points1/LU_R/LU1", "tap Points1/LU_R/LU2");
        Assert.Equal(new[] { "LU_R_0" }, History.KHList);

        Run("wait 0.3", "tap Points1/LU_R/LU2");
        Assert.Equal(new[] { "LU_R_0", "LU_R_1" }, History.KHList);
    }

    [Fact]
    public void UndoAndRedoStepThroughTapsAndANewTapDropsTheEntriesAhead()
    {
        Run("tap Points1/LU_R/LU1", "wait 0.3", "tap Points1/LI_L/LI2", "wait 0.3", "tap Points1/GV/GV1", "wait 0.3");

        Run("click Undo", "wait 1");
        Assert.Equal("이간 (LI2)", Text("TitleKor"));
        Near(At("Points1/LI_L/LI2"), At("TwinkleR"));
        Near(At("Points1/LI_R/LI2"), At("TwinkleL"));
        Run("click Undo");
        Assert.Equal("중부 (LU1)", Text("TitleKor"));
        Run("click Undo");
        // Two undos reach the first of three entries, at Order 2; a third undo at that end leaves
        // Order at 2 and keeps all entries.
        Assert.Equal(2, History.Order);
        Assert.Equal(3, History.KHList.Count);

        Run("click Redo");
        Assert.Equal("이간 (LI2)", Text("TitleKor"));
        // After the redo, Order is 1, so the new tap drops the GV1 entry ahead of it, appends LU3
        // and sets Order back to 0.
        Run("wait 0.3", "tap Points1/LU_L/LU3");
        Assert.Equal(new[] { "LU_R_0", "LI_L_1", "LU_L_2" }, History.KHList);
        Assert.Equal(0, History.Order);
    }

    [Fact]
    public void UndoAndRedoDoNothingAtTheirEnds()
    {
        // With an empty history, undo and redo select nothing.
        Run("click Undo", "click Redo");
        Assert.Null(khClick.CurKRName);

        Run("tap Points1/LU_R/LU1", "wait 0.3", "click Undo", "click Redo");
        // With one entry there is nothing to step to, so Order stays 0 and the title keeps LU1.
        Assert.Equal(0, History.Order);
        Assert.Equal("중부 (LU1)", Text("TitleKor"));
    }

    [Fact]
    public void MidlineTapIsRecordedWithoutASideAndUndoneToTheSamePoint()
    {
        Run("tap Points1/GV/GV2", "wait 0.3", "tap Points1/LU_R/LU1", "wait 0.3", "click Undo", "wait 1");

        // Undo after the midline tap puts both markers on the same point.
        Assert.Equal("GV__1", History.KHList[0]);
        Assert.Equal("요수 (GV2)", Text("TitleKor"));
        Near(At("Points1/GV/GV2"), At("TwinkleR"));
        Near(At("Points1/GV/GV2"), At("TwinkleL"));
    }

    [Fact]
    public void MenuPickAfterALeftTapMarksTheRightPointAndItsMirror()
    {
        // Grid item 2 picks LU3, just as item 1 lit up for LU2, but after a left tap it puts
        // TwinkleR on the right-side point and TwinkleL on its left mirror.
        Run("tap Points1/LU_L/LU1", "wait 0.3", "click KHUIGrid/2", "wait 1");

        Near(At("Points1/LU_R/LU3"), At("TwinkleR"));
        Near(At("Points1/LU_L/LU3"), At("TwinkleL"));
    }

    [Fact]
    public void SearchButtonsSelectByCodeOrKoreanNameAndClearTheBox()
    {
        // The typed Korean name and the LU02 button both select LU2, and the search box is emptied
        // afterwards.
        Run("type 운문", "click LU02");
        Assert.Equal("운문 (LU2)", Text("TitleKor"));
        Assert.Equal("MenuSub_On", Sprite("KHUIGrid/1"));
        Assert.Equal("", SearchText.uiInputText.value);

        Run("click 상양");
        Assert.Equal("상양 (LI1)", Text("TitleKor"));

        // Text that matches nothing leaves the earlier selection in place but still clears the
        // box.
        Run("type 없음", "click LU09");
        Assert.Equal("상양 (LI1)", Text("TitleKor"));
        Assert.Equal("", SearchText.uiInputText.value);
    }
}
