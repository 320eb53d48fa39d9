/*
 * Checks the panels of the example scene against a fresh start and against what clicks, drags and
 * pinches change: the starting language and label colours, the side arrow, the help panels, the
 * camera and screen readouts, and the inventory scripts that equip the hero. Each test reads state
 * through the SceneTest helpers after the base constructor has reloaded the scene, so the hero's
 * starting equipment and an empty hand can be assumed. Where a test sets a component's equipment
 * field to null, it does so after the normal case has been checked, and then asserts that the same
 * click changes nothing.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Start, side bar, help, homepage, readouts and the NGUI inventory examples.</summary>
public class PanelTests : SceneTest
{
    /// <summary>
    /// Hero is looked up on every read, so it always shows the equipment as it stands after the
    /// latest commands.
    /// </summary>
    static InvEquipment Hero { get { return Obj("Hero").GetComponent<InvEquipment>(); } }

    [Fact]
    public void StartIsInKorean()
    {
        Assert.Equal("Kor", LanguageSet.Language);
        Assert.Equal(Color.white, Colour("TitleKor"));
        Assert.Equal(Color.white, Colour("KorBody"));
        // At start the Korean title and body are white while the English body is a mid grey.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Colour("EngBody"));
    }

    [Fact]
    public void ArrowHelpAndHomepageButtons()
    {
        Run("click Arrow");
        // The precision argument compares to three decimals, and each click turns the arrow by 180
        // degrees and flips Show, so two clicks bring it back to 0.
        Assert.Equal(180f, Obj("Arrow").transform.eulerAngles.z, 3);
        Assert.True(Obj("Arrow").GetComponent<ArrowBtn>().Show);
        Run("click Arrow");
        Assert.Equal(0f, Obj("Arrow").transform.eulerAngles.z, 3);

        Run("click Help");
        Assert.True(Obj("HelpPanel1").activeSelf && Obj("HelpPanel2").activeSelf);
        Run("click HelpClose");
        Assert.False(Obj("HelpPanel1").activeSelf || Obj("HelpPanel2").activeSelf);

        // The click's printed output is captured, so the page opening is checked by its log line
        // rather than by a browser.
        Assert.Contains("OpenURL: http://www.homepage.example/", Output("click HomePage"));
    }

    [Fact]
    public void ReadoutsFollowTheCameraAndTheScreen()
    {
        // The expected rim value is Time.time times 6, ping-ponged between 0 and 4, and is
        // computed at the same moment the material is read.
        Assert.Equal(Mathf.PingPong(Time.time * 6, 4), Rim("TwinkleCombi/Marker2"), 3);
        // The readouts are only filled after a frame has run, so a short wait comes before they
        // are read.
        Run("wait 0.02");
        Assert.Equal("20", Text("FovInfo"));
        Assert.Equal("180", Text("AngleInfo"));
        // A 4000-pixel horizontal drag turns the angle from 180 to 190, and a pinch of 100 narrows
        // the field of view from 20 to 15.8.
        Run("drag 4000 0", "pinch 100", "wait 0.02");
        // Parsing with the invariant culture reads the decimal point as "." on any machine.
        Assert.Equal(15.8f, float.Parse(Text("FovInfo"), CultureInfo.InvariantCulture), 3);
        Assert.Equal("190", Text("AngleInfo"));

        Assert.Equal("5", Text("OrthoInfo"));
        Assert.Equal("1024 : 768", Text("ScreenInfo"));
        // The width readout is 229.376, and ContentBox's sprite then has the whole-number width
        // 229 and the full screen height of 768.
        Assert.Equal(229.376f, float.Parse(Text("WidthInfo"), CultureInfo.InvariantCulture), 3);
        Assert.Equal(229, Obj("ContentBox").GetComponent<UISprite>().width);
        Assert.Equal(768, Obj("ContentBox").GetComponent<UISprite>().height);
    }

    [Fact]
    public void EquipItemsEquipsTheListedItemsAndRemovesItself()
    {
        InvGameItem sword = Hero.GetItem(InvBaseItem.Slot.Weapon);
        Assert.Equal("Sword", sword.baseItem.name);
        Assert.InRange(sword.itemLevel, 1, 10);
        Assert.Equal("Shield", Hero.GetItem(InvBaseItem.Slot.Shield).baseItem.name);
        // EquipItems removes itself once it has equipped its list, so it is already gone from
        // Hero.
        Assert.Null(Obj("Hero").GetComponent<EquipItems>());
    }

    [Fact]
    public void EquipItemsWarnsOfAnUnknownIdAndAddsTheEquipment()
    {
        GameObject extra = new GameObject("Extra");
        // Id 99 matches no item and is reported, but id 2 still equips an Axe, so an unknown id
        // does not stop the rest of the list.
        extra.AddComponent<EquipItems>().itemIDs = new[] { 99, 2 };

        // The wait lets the new component's start-up run, which also adds the InvEquipment to
        // Extra.
        Assert.Contains("Can't resolve the item ID of 99", Output("wait 0.02"));
        Assert.Equal("Axe", extra.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
    }

    [Fact]
    public void RandomItemButtonEquipsANewItemInItsSlot()
    {
        InvGameItem weapon = Hero.GetItem(InvBaseItem.Slot.Weapon), shield = Hero.GetItem(InvBaseItem.Slot.Shield);
        Run("click RandomItem");
        // The exclusive or requires exactly one of the two slots to receive a new item per click.
        Assert.True(Hero.GetItem(InvBaseItem.Slot.Weapon) != weapon ^ Hero.GetItem(InvBaseItem.Slot.Shield) != shield);

        Obj("RandomItem").GetComponent<EquipRandomItem>().equipment = null;
        weapon = Hero.GetItem(InvBaseItem.Slot.Weapon);
        shield = Hero.GetItem(InvBaseItem.Slot.Shield);
        Run("click RandomItem");
        Assert.Same(weapon, Hero.GetItem(InvBaseItem.Slot.Weapon));
        Assert.Same(shield, Hero.GetItem(InvBaseItem.Slot.Shield));
    }

    [Fact]
    public void EquipmentSlotShowsItsItemAndSwapsItWithTheOneInHand()
    {
        InvGameItem sword = Hero.GetItem(InvBaseItem.Slot.Weapon);
        Assert.Equal(sword.name, Text("WeaponSlot"));

        Run("click WeaponSlot");
        // The first click lifts the sword into the static hand and empties the label, and the
        // second click puts it back.
        Assert.Same(sword, UIItemSlot.inHand);
        Assert.Equal("", Text("WeaponSlot"));
        Run("click WeaponSlot");
        Assert.Null(UIItemSlot.inHand);
        Assert.Same(sword, Hero.GetItem(InvBaseItem.Slot.Weapon));

        // With no equipment behind the slot, a click neither takes the item in hand nor shows
        // anything.
        Obj("WeaponSlot").GetComponent<UIEquipmentSlot>().equipment = null;
        UIItemSlot.inHand = sword;
        Run("click WeaponSlot");
        Assert.Equal("", Text("WeaponSlot"));
        Assert.Same(sword, UIItemSlot.inHand);
    }
}
