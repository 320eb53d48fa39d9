/*
 * Holds the app-wide display language in the static Language field and re-skins the UI when a
 * language button is pressed. Start finds the four tagged text labels, highlights the Korean pair
 * and sets Korean. KorSet, EngSet and ChnSet each store their code and recolor labels, then run
 * the same six refresh steps. Those steps read Language, so it has to be assigned first.
 */
using UnityEngine;

public class LanguageSet : MonoBehaviour {
    /// <summary>
    /// Holds Kor, Eng or Chn. Other scripts build child names from it, such as KorLabel, so it must
    /// match those object names. It is null until a LanguageSet has started.
    /// </summary>
    public static string Language;

    /// <summary>
    /// ButtonSet and TagSet turn on the highlight or tag of each This object and turn off both
    /// Other ones.
    /// </summary>
    public GameObject ThisBtn;
    public GameObject OtherBtn1;
    public GameObject OtherBtn2;

    public GameObject ThisJmsTag;
    public GameObject OtherJmsTag1;
    public GameObject OtherJmsTag2;

    public GameObject ThisJessiTag;
    public GameObject OtherJessiTag1;
    public GameObject OtherJessiTag2;

    public UILabel TitleKorUl;
    public UILabel TitleEngUl;
    public UILabel KorUl;
    public UILabel EngUl;

    public Transform TapRoot;
    public Transform SubBtnRoot;

    public Color OnColor;
    public Color OffColor;

    public Transform CombiGridRoot;
    public string CombiLangName;
    void Start() {
        TitleKorUl = GameObject.FindGameObjectWithTag("TitleKorUl").GetComponent<UILabel>();
        TitleEngUl = GameObject.FindGameObjectWithTag("TitleEngUl").GetComponent<UILabel>();
        KorUl = GameObject.FindGameObjectWithTag("KorUl").GetComponent<UILabel>();
        EngUl = GameObject.FindGameObjectWithTag("EngUl").GetComponent<UILabel>();

        TitleEngUl.color = OffColor;
        EngUl.color = OffColor;
        TitleKorUl.color = OnColor;
        KorUl.color = OnColor;
        // Every instance's Start writes Kor here, whatever language was set before.
        Language = "Kor";
    }

    public void KorSet() {
        Language = "Kor";
        TitleEngUl.color = OffColor;
        EngUl.color = OffColor;
        TitleKorUl.color = OnColor;
        KorUl.color = OnColor;
        // Scrolls the Korean body back to its start; ChnSet does no such reset.
        KorUl.parent.gameObject.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        ButtonSet();
        TagSet();
        TapButtonSet();
        SubBtnSet();
        CombinationTapSet();
        SubMenuTitleSet();

    }
    public void EngSet() {
        Language = "Eng";
        TitleKorUl.color = OffColor;
        KorUl.color = OffColor;
        TitleEngUl.color = OnColor;
        EngUl.color = OnColor;
        EngUl.parent.gameObject.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        ButtonSet();
        TagSet();
        TapButtonSet();
        SubBtnSet();
        CombinationTapSet();
        SubMenuTitleSet();
        
    }
    public void ChnSet() {
        Language = "Chn";
        TitleKorUl.color = OffColor;
        KorUl.color = OffColor;
        // Chinese reuses the English title and body highlighting, because only Korean and English
        // label pairs exist.
        TitleEngUl.color = OnColor;
        EngUl.color = OnColor;
        ButtonSet();
        TagSet();
        TapButtonSet();
        SubBtnSet();
        CombinationTapSet();
        SubMenuTitleSet();

    }


    void ButtonSet() {
        ThisBtn.transform.FindChild("On").gameObject.SetActive(true);
        OtherBtn1.transform.FindChild("On").gameObject.SetActive(false);
        OtherBtn2.transform.FindChild("On").gameObject.SetActive(false);
    }

    #region
    /// <summary>
    /// Tab buttons are TapRoot's children other than Scroll View.
    /// </summary>
    void TapButtonSet() {
        for (int i = 0; i < TapRoot.childCount; i++) {
            if (TapRoot.GetChild(i).name != "Scroll View")
                TapButtonSet2(TapRoot.GetChild(i));

        }
    }
    void TapButtonSet2(Transform TapBtn) {
        for (int i = 0; i < TapBtn.childCount; i++) {
            // Unlike the combination tab reset, On is kept, so the selected tab's highlight
            // survives a language change.
            if (TapBtn.GetChild(i).name != "ColorLine" && TapBtn.GetChild(i).name != "On")
                TapBtn.GetChild(i).gameObject.SetActive(false);
        }
        TapBtn.FindChild(Language + "Label").gameObject.SetActive(true);
        TapBtn.FindChild(Language + "Label").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;

    }
    #endregion
    TextAsset KeyWordsfile;
    void SubBtnSet() {
        // Keywords is read as lines of key, Korean, Chinese fields. Each sub button's first child
        // is matched by name against the key. For a line abc,X,Y, a child named abc gets X for
        // Korean, ABC for English and Y for Chinese. Every line is checked against every child, so
        // a later duplicate key wins.
        KeyWordsfile = (TextAsset)Resources.Load("Keywords");
        string[] stringParts = KeyWordsfile.text.Split('\n');
        if (Language == "Kor") {
            for (int i = 0; i < stringParts.Length; i++) {
                for (int j = 0; j < SubBtnRoot.childCount; j++) {
                    if (SubBtnRoot.GetChild(j).GetChild(0).name == stringParts[i].Split(',')[0]) {
                        SubBtnRoot.GetChild(j).GetChild(0).GetComponent<UILabel>().text = stringParts[i].Split(',')[1];
                    }
                }
            }
        }
        else if (Language == "Eng") {
            for (int i = 0; i < stringParts.Length; i++) {
                for (int j = 0; j < SubBtnRoot.childCount; j++) {
                    if (SubBtnRoot.GetChild(j).GetChild(0).name == stringParts[i].Split(',')[0]) {
                        SubBtnRoot.GetChild(j).GetChild(0).GetComponent<UILabel>().text = stringParts[i].Split(',')[0].ToUpper();
                    }
                }
            }
        }
        else if (Language == "Chn") {
            for (int i = 0; i < stringParts.Length; i++) {
                for (int j = 0; j < SubBtnRoot.childCount; j++) {
                    if (SubBtnRoot.GetChild(j).GetChild(0).name == stringParts[i].Split(',')[0]) {
                        SubBtnRoot.GetChild(j).GetChild(0).GetComponent<UILabel>().text = stringParts[i].Split(',')[2];
                    }
                }
            }
        }
    }

    #region
    void CombinationTapSet() {
        // GameObject.Find only sees active objects, so an inactive subtitle is skipped here and
        // refreshes itself in OnEnable.
        if (GameObject.Find("CBSubTitle")) GameObject.Find("CBSubTitle").GetComponent<CombiSubTitleSet>().TitleSet();
        for (int i = 0; i < CombiGridRoot.childCount; i++) {
            for (int j = 0; j < CombiGridRoot.GetChild(i).childCount; j++) {
                CombiGridRoot.GetChild(i).GetChild(j).gameObject.SetActive(false);
            }
            // Each grid cell must contain a child named after every language; only the current one
            // stays shown.
            CombiGridRoot.GetChild(i).FindChild(Language).gameObject.SetActive(true);
        }
    }
    #endregion
    #region
    void SubMenuTitleSet() {
        // With no current name in khClick, the subtitle is left as it is.
        if (khClick.CurKRName == null) return;
        SubTitleLabel2.color = Color.clear;
        SubTitleLabel.color = Color.white;
        if (Language == "Kor") {
            // Korean and Chinese take their subtitle strings from the btnControl on TapRoot's
            // child named by CurKRName. English copies that child's EngLabel text.
            SubTitleLabel.text = TapRoot.FindChild(khClick.CurKRName).gameObject.GetComponent<btnControl>().SubTitleKor;

        }
        else if (Language == "Chn") {
            SubTitleLabel.text = TapRoot.FindChild(khClick.CurKRName).gameObject.GetComponent<btnControl>().SubTitleChn;

        }
        else if (Language == "Eng") {
            SubTitleLabel.text = TapRoot.FindChild(khClick.CurKRName).FindChild(Language + "Label").gameObject.GetComponent<UILabel>().text;
            // For LI, SI and TE, the English text goes to SubTitleLabel2, and the first label is
            // made transparent.
            if (khClick.CurKRName == "LI" || khClick.CurKRName =="SI" || khClick.CurKRName =="TE") {
                SubTitleLabel.color = Color.clear;
                SubTitleLabel2.color = Color.white;
                SubTitleLabel2.text = TapRoot.FindChild(khClick.CurKRName).FindChild(Language + "Label").gameObject.GetComponent<UILabel>().text;
            }
        }

    }
    public UILabel SubTitleLabel;
    public UILabel SubTitleLabel2;
    #endregion
    /// <summary>
    /// Same on and off pattern as ButtonSet, applied to two tag groups.
    /// </summary>
    void TagSet() {
        ThisJmsTag.SetActive(true);
        OtherJmsTag1.SetActive(false);
        OtherJmsTag2.SetActive(false);

        ThisJessiTag.SetActive(true);
        OtherJessiTag1.SetActive(false);
        OtherJessiTag2.SetActive(false);
    }
    /// <summary>
    /// Same 0.25 s gesture hold-off as the other menu buttons.
    /// </summary>
    void OnClick() {
        TouchControl.nextDragTime = Time.time + .25f;
        TouchControl.nextTapTime = Time.time + .25f;
        TouchControl.nextTwoFingerDrag = Time.time + .25f;
    }
    void OnDrag() {
        TouchControl.nextDragTime = Time.time + .25f;
        TouchControl.nextTapTime = Time.time + .25f;
        TouchControl.nextTwoFingerDrag = Time.time + .25f;
    }
}
