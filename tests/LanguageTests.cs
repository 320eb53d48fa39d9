/*
 * Switches the interface language through the Kor, Eng and Chn buttons, then checks colours,
 * active children, label text and effects, and the combination menu's titles. The language in view
 * shows in white and the others in the grey Off colour. Every check reads UI state straight from
 * named scene objects.
 */
using UnityEngine;
using Xunit;

/// <summary>Language switching and the combination menu.</summary>
public class LanguageTests : SceneTest
{
    /// <summary>
    /// Mid grey is the colour these tests expect for labels of a language that is not shown.
    /// </summary>
    static readonly Color Off = new Color(0.5f, 0.5f, 0.5f);

    [Fact]
    public void EnglishSwitchesColoursButtonsTagsTabsMenuAndSubtitle()
    {
        // The scroll is moved off the top first, so its return to zero shows that the switch reset
        // it.
        Obj("EngScroll").GetComponent<UIScrollView>().dragAmount = new Vector2(0, 1);
        Run("click LU", "click KHUIGrid/0", "click Eng");

        Assert.Equal("Eng", LanguageSet.Language);
        Assert.Equal(Color.white, Colour("TitleEng"));
        Assert.Equal(Color.white, Colour("EngBody"));
        Assert.Equal(Off, Colour("TitleKor"));
        // Comparing the ToString forms matches the two vectors as formatted text rather than as
        // exact floats.
        Assert.Equal(Vector2.zero.ToString(), Obj("EngScroll").GetComponent<UIScrollView>().dragAmount.ToString());
        Assert.True(Obj("Eng/On").activeSelf);
        Assert.False(Obj("Kor/On").activeSelf);
        Assert.True(Obj("JmsEng").activeSelf && Obj("JessiEng").activeSelf);
        Assert.False(Obj("JmsKor").activeSelf || Obj("JessiKor").activeSelf);
        Assert.True(Obj("TabMenu/LI/EngLabel").activeSelf);
        Assert.False(Obj("TabMenu/LI/KorLabel").activeSelf);
        Assert.True(Obj("TabMenu/LU/On").activeSelf);
        Assert.Equal(UILabel.Effect.None, Obj("TabMenu/LU/EngLabel").GetComponent<UILabel>().effectStyle);
        // In English the point button keeps the code LU1, while Chinese and Korean show a name
        // instead.
        Assert.Equal("LU1", Text("KHUIGrid/0/LU1"));
        Assert.True(Obj("CombiGrid/Entry/Eng").activeSelf);
        Assert.False(Obj("CombiGrid/Entry/Kor").activeSelf);
        Assert.Equal("Lung Meridian", Text("SubTitleLabel"));

        // After the switch to Chinese, TitleEng stays white and KorBody stays grey. Only Korean
        // turns KorBody white again.
        Run("click Chn");
        Assert.Equal("中府", Text("KHUIGrid/0/LU1"));
        Assert.Equal("手太阴肺经", Text("SubTitleLabel"));
        Assert.Equal(Color.white, Colour("TitleEng"));
        Assert.Equal(Off, Colour("KorBody"));

        Run("click Kor");
        Assert.Equal("중부", Text("KHUIGrid/0/LU1"));
        Assert.Equal(Color.white, Colour("KorBody"));
    }

    [Fact]
    public void EnglishSubtitleOfLargeIntestineGoesOnTheSecondLabel()
    {
        // For LI the English subtitle goes on SubTitleLabel2 and SubTitleLabel is made clear. A
        // round trip through Korean must keep that split.
        Run("click Eng", "click LI");
        Assert.Equal("Large Intestine Meridian", Text("SubTitleLabel2"));
        Assert.Equal(Color.white, Colour("SubTitleLabel2"));
        Assert.Equal(Color.clear, Colour("SubTitleLabel"));

        Run("click Kor", "click Eng");
        Assert.Equal(Color.white, Colour("SubTitleLabel2"));
        Assert.Equal(Color.clear, Colour("SubTitleLabel"));
    }

    [Fact]
    public void CombinationTabSwapsTheMenusAndTitlesThemInTheLanguage()
    {
        Run("click Eng");
        // Before the combination tab is opened, its English title is empty.
        Assert.Equal("", Text("CBSubTitle/Label2"));

        // Combi swaps the subtitle menu for the combination menu, marks its own tab with a white
        // label, and unmarks LU with a black one.
        Run("click LU", "click Combi");
        Assert.False(Obj("SubTitleMenu").activeSelf);
        Assert.True(Obj("CombiMenu").activeSelf);
        Assert.Equal("Combinations", Text("CBSubTitle/Label2"));
        Assert.Equal(Color.clear, Colour("CBSubTitle/Label"));
        Assert.True(Obj("TabMenu/Combi/On").activeSelf);
        Assert.Equal(Color.white, Colour("TabMenu/Combi/EngLabel"));
        Assert.False(Obj("TabMenu/LU/On").activeSelf);
        Assert.Equal(Color.black, Colour("TabMenu/LU/EngLabel"));

        // Switching to Korean while the combination menu is open writes the Korean title and shows
        // the Korean entries. Clicking LU then brings back the subtitle menu.
        Run("click Kor");
        Assert.Equal("배혈", Text("CBSubTitle/Label"));
        Assert.Equal(Color.white, Colour("CBSubTitle/Label"));
        Assert.True(Obj("CombiGrid/Entry/Kor").activeSelf);

        Run("click LU");
        Assert.True(Obj("SubTitleMenu").activeSelf);
        Assert.False(Obj("CombiMenu").activeSelf);
    }

    [Fact]
    public void CombinationButtonMarksItsPointsLoadsItsTextAndResetsTheView()
    {
        // Ruler is turned on and a point is picked first, so the test can see the combination
        // click hide both the ruler and the path.
        Run("click Ruler", "click LU", "click KHUIGrid/0", "wait 1", "click Combi", "click Cough");

        // Cough marks LU1 on both sides, with Marker2 expected away from both points. Each marker
        // is tinted with its point's colour.
        Near(At("Points1/LU_R/LU1"), At("TwinkleCombi/Marker0"));
        Near(At("Points1/LU_L/LU1"), At("TwinkleCombi/Marker1"));
        Near(new Vector3(9999, -9999, -9999), At("TwinkleCombi/Marker2"));
        Assert.Equal(Obj("Points1/LU_L/LU1").GetComponent<Renderer>().material.color, Obj("TwinkleCombi/Marker1").GetComponent<Renderer>().material.GetColor("_ColorTint"));
        // Only the picked combination button shows the on sprite.
        Assert.Equal("MenuSub_On", Sprite("Cough"));
        Assert.Equal("MenuSub_Off", Sprite("LowBackPain"));
        Assert.Equal("기침 배혈", Text("TitleKor"));
        Assert.Equal("Zhongfu (LU1) on both sides.", Text("EngBody"));
        Assert.False(Obj("Ruler_LU1").activeSelf);
        Assert.False(Obj("Waypoints1/LU").activeSelf);
        // The marked point's rim pulses on the same ping-pong as the twinkles in the start view.
        Assert.Equal(Mathf.PingPong(Time.time * 6, 4), Rim("Points1/LU_L/LU1"), 3);

        // One second later the view is back on the start target and the twinkles have been moved
        // away.
        Run("wait 1");
        Near(new Vector3(0, 140, 0), At("CameraTarget"));
        Near(new Vector3(999, 999, 999), At("TwinkleR"));
    }
}
