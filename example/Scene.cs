using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's wiring of a button's On Click, as a UIButton holds it in a scene: after the scripts'
/// own OnClick, the wired public method of the target runs. A copy of a prefab calls its own copy
/// of the target.
/// </summary>
public class OnClickWire : MonoBehaviour
{
    public MonoBehaviour target;
    public string method;

    void OnClick() { ((Action)Delegate.CreateDelegate(typeof(Action), target, method))(); }
}

/// <summary>
/// Builds the viewer's scene in code, as Unity would load it: three meridians (LU, LI, GV) in two
/// point sets, their paths, the menus, the text panel, the buttons and the NGUI inventory example.
/// </summary>
public static class Scene
{
    // Meridian, point count, subtitle sprite number, Korean and Chinese subtitles, then the tab's
    // Korean, English and Chinese labels.
    static readonly string[][] Meridians =
    {
        new[] { "LU", "3", "1", "수태음폐경", "手太阴肺经", "폐경", "Lung Meridian", "肺经" },
        new[] { "LI", "2", "2", "수양명대장경", "手阳明大肠经", "대장경", "Large Intestine Meridian", "大肠经" },
        new[] { "GV", "2", "14", "독맥", "督脉", "독맥", "Governor Vessel", "督脉" },
    };

    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    static UILabel Label(string name, GameObject parent, string text, bool active = true)
    {
        UILabel label = Add<UILabel>(name, parent, active);
        label.text = text;
        return label;
    }

    static void Wire(GameObject button, MonoBehaviour target, string method)
    {
        OnClickWire wire = button.AddComponent<OnClickWire>();
        wire.target = target;
        wire.method = method;
    }

    static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method)
    {
        GameObject button = Go(name, parent);
        Wire(button, target, method);
        return button;
    }

    static Renderer Marker(string name, GameObject parent, Vector3 position, Color color)
    {
        Renderer renderer = Add<Renderer>(name, parent);
        renderer.transform.position = position;
        renderer.material.color = color;
        return renderer;
    }

    /// <summary>Where point i of a meridian stands: x is the side, the second set stands 200 to the right.</summary>
    static Vector3 PointPosition(int meridian, int i, float side, int set)
    {
        Vector3[] start = { new Vector3(16, 150, 6), new Vector3(45, 80, 0), new Vector3(0, 95, -8) };
        return new Vector3(start[meridian].x * side + 200 * set, start[meridian].y + 4 * i, start[meridian].z);
    }

    public static void Build()
    {
        // Camera rig. The main camera is CameraOrbit itself, so its angles are the view's.
        Camera main = Add<Camera>("CameraOrbit", null);
        main.tag = "MainCamera";
        GameObject orbit = Go("OrbitObj");
        GameObject target = Go("CameraTarget");
        Camera uiCamera = Add<Camera>("UICamera", null);
        uiCamera.orthographicSize = 1f;
        UICamera ucam = uiCamera.gameObject.AddComponent<UICamera>();
        Renderer body = Marker("Body", null, new Vector3(0, 100, 0), new Color(0.9f, 0.8f, 0.7f));
        body.tag = "Body";
        TouchControl touch = Add<TouchControl>("TouchControl", null);
        touch.model = body.transform;
        touch.CameraTarget = target.transform;
        touch.OrbitObj = orbit.transform;
        touch.CameraOrbit = main.transform;
        touch.TwinkleR = Marker("TwinkleR", null, new Vector3(999, 999, 999), Color.white).gameObject;
        touch.TwinkleL = Marker("TwinkleL", null, new Vector3(999, 999, 999), Color.white).gameObject;

        // Rulers, shown for a focused point while the ruler switch is on.
        GameObject rulers = Go("Rulers");
        GameObject[] lu1 = { Go("Ruler_LU1", rulers, false) };
        GameObject[] lu2 = { Go("Ruler_LU2", rulers, false) };
        GameObject[] gv1 = { Go("Ruler_GV1", rulers, false) };
        foreach (GameObject r in lu1.Concat(lu2).Concat(gv1)) r.tag = "Ruler";

        // The tab menu and the cell prefab of the point menu.
        GameObject tabMenu = Go("TabMenu");
        GameObject subTitleMenu = Go("SubTitleMenu");
        UISprite subTitleSpr = Add<UISprite>("SubTitleSpr", subTitleMenu, false);
        UILabel subTitleLabel = Label("SubTitleLabel", subTitleMenu, "");
        UILabel subTitleLabel2 = Label("SubTitleLabel2", subTitleMenu, "");
        GameObject combiMenu = Go("CombiMenu", null, false);
        GameObject cell = Go("Cell", Go("Prefabs", null, false));
        cell.AddComponent<UISprite>().spriteName = "MenuSub_Off";
        Wire(cell, cell.AddComponent<khClick>(), "Click");
        Label("Label", cell, "");

        GameObject[] points = { Go("Points1"), Go("Points2") };
        GameObject[] waypoints = { Go("Waypoints1"), Go("Waypoints2") };
        foreach (GameObject w in waypoints) w.AddComponent<WayPointEnable>();
        GameObject paths = Go("Paths", null, false);
        Color[] colors = { new Color(1f, 1f, 0.6f), new Color(0.6f, 1f, 0.6f), new Color(0.6f, 0.8f, 1f) };
        var tabs = new List<btnControl>();
        for (int m = 0; m < Meridians.Length; m++)
        {
            string kr = Meridians[m][0];
            int count = int.Parse(Meridians[m][1]);
            btnControl tab = Tab(kr, tabMenu, Meridians[m][5], Meridians[m][6], Meridians[m][7]).AddComponent<btnControl>();
            tabs.Add(tab);
            Wire(tab.gameObject, tab, "CountChildKR");
            tab.root = points[0];
            tab.root2 = points[1];
            tab.cell = cell;
            tab.KRName = kr;
            tab.KHNo = count;
            tab.SubTitleSpr = subTitleSpr;
            tab.SubTitleLabel = subTitleLabel;
            tab.SubTitleLabel2 = subTitleLabel2;
            tab.KRBtnNo = Meridians[m][2];
            tab.CombiTap = combiMenu;
            tab.KRSubTitleMenu = subTitleMenu;
            tab.SubTitleKor = Meridians[m][3];
            tab.SubTitleChn = Meridians[m][4];

            for (int set = 0; set < 2; set++)
            {
                string[] sides = kr == "GV" ? new[] { "" } : new[] { "_R", "_L" };
                foreach (string side in sides)
                {
                    GameObject sideRoot = Go(kr + side, points[set]);
                    for (int i = 0; i < count; i++)
                    {
                        KyungHyulPointB point = Marker(kr + (i + 1), sideRoot, PointPosition(m, i, side == "_L" ? 1 : -1, set), colors[m]).gameObject.AddComponent<KyungHyulPointB>();
                        point.No = i;
                        point.KRName = kr;
                        point.eulerAngles = new Vector3(10, kr == "GV" ? 0 : 180, 0);
                        point.pOffset = new Vector3(0, -2, 0);
                        point.FOV = 12;
                        if (kr + i == "LU0") point.ActiveRulers = lu1;
                        if (kr + i == "LU1") point.ActiveRulers = lu2;
                        if (kr + i == "GV0") point.ActiveRulers = gv1;
                    }
                }
                // Two parts: the first with a main mover and a SubPart mover, the second with one mover.
                GameObject manage = Go(kr, waypoints[set]);
                manage.AddComponent<WaypointManage>();
                for (int part = 0; part < 2; part++)
                {
                    GameObject partObj = Go("Part" + part, manage);
                    for (int n = 0; n < 2 - part; n++)
                    {
                        WaypointMove mover = Add<WaypointMove>("Mover" + n, partObj);
                        mover.gameObject.AddComponent<TrailRenderer>();
                        mover.speed = 0.1f;
                        mover.SubPart = n > 0;
                        mover.PathObj = Go(kr + set + part + n, paths);
                        for (int i = 0; i < 7; i++)
                        {
                            Go(i.ToString(), mover.PathObj).transform.position = PointPosition(m, 0, -1, set) + new Vector3(n, 10 * part + 2 * i, 0);
                        }
                    }
                }
            }
        }

        // The combination tab, then the point menu's scroll view.
        GameObject combiTabObj = Tab("Combi", tabMenu, "배혈", "Combinations", "配穴");
        CombiSubTap combiTab = combiTabObj.AddComponent<CombiSubTap>();
        combiTab.CombiMenu = combiMenu;
        combiTab.KRTitleSubMenu = subTitleMenu;
        Wire(combiTabObj, combiTab, "CombiTapSet");
        GameObject grid = Go("KHUIGrid", Add<UIScrollView>("Scroll View", tabMenu).gameObject);
        grid.AddComponent<UIGrid>();
        foreach (btnControl tab in tabs) tab.ScrbarRoot = grid;

        // The combination menu: its title, and one entry with a group of buttons per language.
        CombiSubTitleSet cbTitle = Add<CombiSubTitleSet>("CBSubTitle", combiMenu);
        cbTitle.TapRoot = combiTabObj.transform;
        Label("Label", cbTitle.gameObject, "");
        Label("Label2", cbTitle.gameObject, "");
        GameObject combiGrid = Go("CombiGrid", Add<UIScrollView>("Scroll View", combiMenu).gameObject);
        combiGrid.AddComponent<UIGrid>();
        GameObject twinkleCombi = Go("TwinkleCombi");
        for (int i = 0; i < 3; i++) Marker("Marker" + i, twinkleCombi, new Vector3(9999, -9999, -9999), Color.white).gameObject.AddComponent<Twinkle>();
        GameObject entry = Go("Entry", combiGrid);
        string[][] combis = { new[] { "Cough", "기침", "咳嗽", "LU_R/LU1", "LU_L/LU1" }, new[] { "LowBackPain", "요통", "腰痛", "GV/GV1", "GV/GV2" } };
        foreach (string language in new[] { "Kor", "Eng", "Chn" })
        {
            GameObject group = Go(language, entry, language == "Kor");
            foreach (string[] combi in combis)
            {
                CombiSubBtn button = Add<CombiSubBtn>(combi[0], group);
                button.gameObject.AddComponent<UISprite>().spriteName = "MenuSub_Off";
                button.gameObject.AddComponent<UILabel>().text = language == "Kor" ? combi[1] : language == "Chn" ? combi[2] : combi[0];
                button.CombiObjs = new[] { GameObject.Find("Points1/" + combi[3]), GameObject.Find("Points1/" + combi[4]) };
                button.TwinkleRoot = twinkleCombi.transform;
                Wire(button.gameObject, button, "ActiveCB");
            }
        }

        // The text panel: titles, and bodies inside scroll views.
        GameObject panel = Go("TextPanel");
        Label("TitleKor", panel, "").tag = "TitleKorUl";
        Label("TitleEng", panel, "").tag = "TitleEngUl";
        Label("KorBody", Add<UIScrollView>("KorScroll", panel).gameObject, "").tag = "KorUl";
        Label("EngBody", Add<UIScrollView>("EngScroll", panel).gameObject, "").tag = "EngUl";

        // Language buttons, each with its On mark, and the language tags.
        string[] languages = { "Kor", "Eng", "Chn" };
        GameObject[] buttons = languages.Select(l => Go(l)).ToArray();
        GameObject tags = Go("Tags");
        GameObject[] jms = languages.Select(l => Go("Jms" + l, tags, l == "Kor")).ToArray();
        GameObject[] jessi = languages.Select(l => Go("Jessi" + l, tags, l == "Kor")).ToArray();
        for (int i = 0; i < 3; i++)
        {
            Go("On", buttons[i], i == 0);
            LanguageSet set = buttons[i].AddComponent<LanguageSet>();
            Wire(buttons[i], set, languages[i] + "Set");
            int a = (i + 1) % 3, b = (i + 2) % 3;
            set.ThisBtn = buttons[i]; set.OtherBtn1 = buttons[a]; set.OtherBtn2 = buttons[b];
            set.ThisJmsTag = jms[i]; set.OtherJmsTag1 = jms[a]; set.OtherJmsTag2 = jms[b];
            set.ThisJessiTag = jessi[i]; set.OtherJessiTag1 = jessi[a]; set.OtherJessiTag2 = jessi[b];
            set.TapRoot = tabMenu.transform;
            set.SubBtnRoot = grid.transform;
            set.OnColor = Color.white;
            set.OffColor = new Color(0.5f, 0.5f, 0.5f);
            set.CombiGridRoot = combiGrid.transform;
            set.SubTitleLabel = subTitleLabel;
            set.SubTitleLabel2 = subTitleLabel2;
        }

        // Search: the input, and buttons named by a code or a Korean name.
        Add<UIInput>("SearchInput", null).gameObject.AddComponent<SearchText>();
        GameObject searchButtons = Go("SearchButtons");
        foreach (string name in new[] { "LU02", "GV01", "상양", "LU09" })
        {
            SearchBtn search = Add<SearchBtn>(name, searchButtons);
            search.KRname = Meridians.Select(m => m[0]).ToArray();
            Wire(search.gameObject, search, "MatchKHpoint");
        }

        // History, side bar, help, homepage, view and ruler buttons.
        TapHistory history = Add<TapHistory>("TapHistory", null);
        Button("Undo", history.gameObject, history, "UndoKHpoint");
        Button("Redo", history.gameObject, history, "RedoKHpoint");
        GameObject arrow = Go("Arrow");
        Wire(arrow, arrow.AddComponent<ArrowBtn>(), "ToggleSideBar");
        HelpControl help = Add<HelpControl>("HelpPanels", null);
        help.HelpUIs = new[] { Go("HelpPanel1", help.gameObject, false), Go("HelpPanel2", help.gameObject, false) };
        Button("Help", null, help, "HelpUIOn");
        Button("HelpClose", null, help, "HelpUIOff");
        GameObject home = Go("HomePage");
        Wire(home, home.AddComponent<HomePageLink>(), "GoHome");
        Button("ResetView", null, touch, "RePosition");
        Button("Zoom", null, touch, "CameraReset");
        GameObject ruler = Go("Ruler");
        Wire(ruler, ruler.AddComponent<RulerManager>(), "RulerSwitch");

        // Readouts.
        GameObject readouts = Go("Readouts");
        camerainfo fov = Add<camerainfo>("FovInfo", readouts);
        fov.zoom = true;
        fov._label = fov.gameObject.AddComponent<UILabel>();
        camerainfo angle = Add<camerainfo>("AngleInfo", readouts);
        angle.Y = true;
        angle._label = angle.gameObject.AddComponent<UILabel>();
        string[] infos = { "OrthoInfo", "ScreenInfo", "WidthInfo", "ContentBox" };
        for (int i = 0; i < infos.Length; i++)
        {
            GameObject info = Go(infos[i], readouts);
            if (i < 3) info.AddComponent<UILabel>();
            else info.AddComponent<UISprite>().spriteName = "ContentBox";
            infosize size = info.AddComponent<infosize>();
            size.no1 = i == 0; size.no2 = i == 1; size.no3 = i == 2; size.ContentBox = i == 3;
            size.Ucam = ucam;
        }

        // The NGUI inventory example.
        InvDatabase database = Add<InvDatabase>("ItemDatabase", null);
        database.items.Add(new InvBaseItem { name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
        database.items.Add(new InvBaseItem { name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 15 });
        database.items.Add(new InvBaseItem { name = "Axe", slot = InvBaseItem.Slot.Weapon, minItemLevel = 10, maxItemLevel = 20 });
        InvEquipment equipment = Add<InvEquipment>("Hero", null);
        equipment.gameObject.AddComponent<EquipItems>().itemIDs = new[] { 0, 1 };
        Add<EquipRandomItem>("RandomItem", null).equipment = equipment;
        foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield })
        {
            UIEquipmentSlot slotUI = Add<UIEquipmentSlot>(slot + "Slot", null);
            slotUI.equipment = equipment;
            slotUI.slot = slot;
            slotUI.label = slotUI.gameObject.AddComponent<UILabel>();
        }
    }

    /// <summary>A tab with its On mark, its three labels (Korean showing) and its colour line.</summary>
    static GameObject Tab(string name, GameObject tabMenu, string kor, string eng, string chn)
    {
        GameObject tab = Go(name, tabMenu);
        Go("On", tab, false);
        Label("KorLabel", tab, kor).color = Color.black;
        Label("EngLabel", tab, eng, false).color = Color.black;
        Label("ChnLabel", tab, chn, false).color = Color.black;
        Add<UISprite>("ColorLine", tab);
        return tab;
    }
}
