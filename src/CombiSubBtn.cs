/*
 * Selects one combination entry. Pooled highlight objects under TwinkleRoot move onto the entry's
 * objects and take their colors, this button becomes the only sibling with the on sprite, and four
 * tagged labels are filled from a text resource named after this object. Ruler objects and both
 * waypoint sets are also hidden.
 */
using UnityEngine;

public class CombiSubBtn : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it holds the most recently started instance and is null before any has
    /// started.
    /// </summary>
    public static CombiSubBtn instance;
    public GameObject[] CombiObjs;

    public UILabel TitleKorUl;
    public UILabel TitleEngUl;
    public UILabel KorUl;
    public UILabel EngUl;
    TextAsset ttasset;

    public Shader Twinkle;
    public Shader Normal;
    public Transform TwinkleRoot;

    void Start() {
        instance = this;
    }
    public void CombiReset() {
        // Parks every highlight child at a far-off position rather than disabling it.
        for (int i = 0; i < TwinkleRoot.childCount; i++) {
            TwinkleRoot.GetChild(i).transform.position = new Vector3(9999, -9999, -9999);
        }
    }
    private string[] TextParts;

    public void ActiveCB() {
        CombiReset();
        // The i-th highlight child follows the i-th combination object, so TwinkleRoot needs at
        // least CombiObjs.Length children.
        for (int i = 0; i < CombiObjs.Length; i++) {
            TwinkleRoot.GetChild(i).transform.position = CombiObjs[i].transform.position;
            TwinkleRoot.GetChild(i).GetComponent<Renderer>().material.SetColor("_ColorTint", CombiObjs[i].GetComponent<Renderer>().material.color);
        }
        for (int j = 0; j < this.transform.parent.childCount; j++) {
            this.transform.parent.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "MenuSub_Off";
        }
        this.gameObject.GetComponent<UISprite>().spriteName = "MenuSub_On";
        TextLoad();
        GameObject[] rulers = GameObject.FindGameObjectsWithTag("Ruler");

        foreach (GameObject ruler in rulers) {
            ruler.SetActive(false);
        }
        GameObject.Find("Waypoints1").GetComponent<WayPointEnable>().WayPointOff("");
        GameObject.Find("Waypoints2").GetComponent<WayPointEnable>().WayPointOff("");
        TouchControl.oneThis.RePosition();
    }

    public void TextLoad() {

        TitleKorUl = GameObject.FindGameObjectWithTag("TitleKorUl").GetComponent<UILabel>();
        TitleEngUl = GameObject.FindGameObjectWithTag("TitleEngUl").GetComponent<UILabel>();
        KorUl = GameObject.FindGameObjectWithTag("KorUl").GetComponent<UILabel>();
        EngUl = GameObject.FindGameObjectWithTag("EngUl").GetComponent<UILabel>();
        ttasset = (TextAsset)Resources.Load("Combi/combi" + gameObject.name);
        // Parts are read as Korean title, Korean body, English title, English body; a resource
        // with fewer than four '$'-separated parts throws.
        TextParts = ttasset.text.Split('$');
        TitleKorUl.text = TextParts[0];
        KorUl.text = TextParts[1];
        // Scrolls the body back to its start so new text is not shown mid-scroll.
        KorUl.parent.gameObject.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        TitleEngUl.text = TextParts[2];
        EngUl.text = TextParts[3];
        EngUl.parent.gameObject.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
    }


    void Update() {
        
        // PingPong sweeps 0 to 4 and back, so one full cycle takes 8/6 s; at time 0.5 the value is
        // 3.
        var t = Mathf.PingPong(Time.time * 6.0f, 4.0f);
        foreach (GameObject obj in CombiObjs)
            obj.GetComponent<Renderer>().material.SetFloat("_RimPower", t);
    }
    void OnClick() {
        // All three TouchControl gate times are set 0.25 s past now, on click and on drag alike.
        TouchControl.nextDragTime = Time.time + .25f;
        TouchControl.nextTapTime = Time.time + .25f;
        TouchControl.nextTwoFingerDrag = Time.time + .25f;
    }
    void OnDrag() {
        TouchControl.nextDragTime = Time.time + .25f;
        TouchControl.nextTapTime = Time.time + .25f;
        TouchControl.nextTwoFingerDrag = Time.time + .25f;
    }
    void OnHover() {
        // Hover sets only the pinch time, half a second ahead.
        TouchControl.PinchTime = Time.time + .5f;
    }
}
