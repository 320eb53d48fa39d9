/*
 * Handles one list cell for a point. Selecting it highlights the cell, loads the point's texts,
 * hides the rulers, restarts the waypoint animation when the tab changed, and points TouchControl
 * at the matching colliders. CurKRName and MeriPointRoot are set by btnControl.CountChildKR and
 * must be in place first. KHHistory appends the choice to TapHistory.
 */
using UnityEngine;

public class khClick : MonoBehaviour {

    public static string CurKRName;
    public static string tempKRName;
    public static GameObject MeriPointRoot;

    public GameObject KHroot;
    public GameObject OtherKHroot;
    
    public int No;

    public UILabel TitleKorUl;
    public UILabel TitleEngUl;
    public UILabel KorUl;
    public UILabel EngUl;

    public Transform CombiRoot;

    public UISlider slBar;

    TextAsset ttasset;
    TextAsset ctasset;
    string[] TextParts;

    void OnEnable()
    {
        CombiRoot = GameObject.Find("TwinkleCombi").transform;
    }

    public void Click()
    {
        // A list click always picks side R, with L as the pair.
        TouchControl.KHDirection = "R";
        TouchControl.KHOtherDir = "L";
        KHPointSet();
    }
    public void KHPointSet()
    {
        // Parks every TwinkleCombi child far out of view before the new selection.
        for (int i = 0; i < CombiRoot.childCount; i++)
        {
            CombiRoot.GetChild(i).position = new Vector3(-9999, -9999, 9999);
        }
        BtnReset();
        TextLoad();
        RulerSet();
        WPSet();
        Focusing();
    }

    void BtnReset()
    {
        // With more than 23 cells, scrolls the list toward this cell; for example, No 10 of 40
        // gives 10/40 + 0.02 = 0.27.
        if (transform.parent.childCount > 23 && No > 1)
		{
			float scrollValue = (float)No / transform.parent.childCount + 0.02f;
			transform.parent.parent.GetComponent<UIScrollView>().SetDragAmount(0, scrollValue, false);
		}
		
		for (int i = 0; i < transform.parent.childCount; i++)
		{
			transform.parent.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "MenuSub_Off";
		}
        gameObject.GetComponent<UISprite>().spriteName = "MenuSub_On";
		
    }

    public void TextLoad()
    {

        TitleKorUl = GameObject.FindGameObjectWithTag("TitleKorUl").GetComponent<UILabel>();
        TitleEngUl = GameObject.FindGameObjectWithTag("TitleEngUl").GetComponent<UILabel>();
        KorUl = GameObject.FindGameObjectWithTag("KorUl").GetComponent<UILabel>();
        EngUl = GameObject.FindGameObjectWithTag("EngUl").GetComponent<UILabel>();
        // Loads the resource named CurKRName followed by No+1 and splits it on '$'. It needs at
        // least four parts: title, text, English title and English text. Both text views scroll
        // back to the start.
        ttasset = (TextAsset)Resources.Load(CurKRName + (No + 1).ToString());
        TextParts = ttasset.text.Split(new char[] { '$' });
        TitleKorUl.text = TextParts[0];
        KorUl.text = TextParts[1];
        KorUl.parent.gameObject.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        TitleEngUl.text = TextParts[2];
        EngUl.text = TextParts[3];
        EngUl.parent.gameObject.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
    }

	void RulerSet()
	{
		GameObject[] RulerObj = GameObject.FindGameObjectsWithTag("Ruler");
		foreach (GameObject ruler in RulerObj)
		{
			ruler.SetActive(false);
		}
    }
    
    public void WPSet()
    {
        string Waypoints;
        if (TouchControl.Jessi)
        {
            Waypoints = "/Waypoints2/";
        }
        else
        {
            Waypoints = "/Waypoints1/";
        }

        // Runs only when the tab changed. It hides both waypoint sets, then shows and starts this
        // tab's path in the set chosen by Jessi; reselecting in the same tab leaves the animation
        // running.
        if (tempKRName != CurKRName)
        {
            GameObject.Find("Waypoints1").GetComponent<WayPointEnable>().WayPointOff(string.Empty);
            GameObject.Find("Waypoints2").GetComponent<WayPointEnable>().WayPointOff(string.Empty);
            {
                GameObject.Find(Waypoints).transform.FindChild(CurKRName).gameObject.SetActive(true);
                GameObject.Find(Waypoints).transform.FindChild(CurKRName).GetComponent<WaypointManage>().TweenStart();
            }
            tempKRName = CurKRName;
        }
    }

	public void Focusing()
	{
        // Finds roots named CurKRName_KHDirection and CurKRName_KHOtherDir; GV and CV use one root
        // for both. Child No in each root must match the cell number.
        if (CurKRName != "GV" && CurKRName != "CV")
        {
            KHroot = MeriPointRoot.transform.FindChild(CurKRName + "_" + TouchControl.KHDirection).gameObject;
            OtherKHroot = MeriPointRoot.transform.FindChild(CurKRName + "_" + TouchControl.KHOtherDir).gameObject;
        }
        else
        {
            KHroot = MeriPointRoot.transform.FindChild(CurKRName).gameObject;
            OtherKHroot = MeriPointRoot.transform.FindChild(CurKRName).gameObject;
        }
        
        TouchControl.SelectKHNum = No;
        TouchControl.SelectKRName = CurKRName;
        TouchControl.oneThis.tCollider = KHroot.transform.GetChild(No).gameObject;
        TouchControl.oneThis.tCollider2 = OtherKHroot.transform.GetChild(No).gameObject;
        TouchControl.oneThis.FocusOn();
    }

    public void KHHistory()
    {
        // If the user had stepped back Order entries, those entries just before the new one are
        // dropped. For example, 5 items with Order 2 become 6, then RemoveRange(3, 2) removes
        // items 3 and 4.
        TapHistory.oneThis.KHList.Add(CurKRName + "_" + TouchControl.KHDirection + "_" + No.ToString());
        if (TapHistory.oneThis.Order > 0)
        {
            TapHistory.oneThis.KHList.RemoveRange((TapHistory.oneThis.KHList.Count - 1) - TapHistory.oneThis.Order, TapHistory.oneThis.Order);
            TapHistory.oneThis.Order = 0;
        }
    }

    /// <summary>
    /// Same 0.25 s lockout as btnControl's OnClick.
    /// </summary>
    void OnClick()
    {
        TouchControl.nextDragTime = Time.time + 0.25F;
        TouchControl.nextTapTime = Time.time + 0.25F;
        TouchControl.nextTwoFingerDrag = Time.time + 0.25f;
    }
    void OnDrag()
    {
        TouchControl.nextDragTime = Time.time + 0.25F;
        TouchControl.nextTapTime = Time.time + 0.25F;
        TouchControl.nextTwoFingerDrag = Time.time + 0.25f;
    }

    /// <summary>
    /// Hovering a cell blocks pinches for 0.5 s.
    /// </summary>
    void OnHover()
    {
        TouchControl.PinchTime = Time.time + 0.5f;
    }
}
