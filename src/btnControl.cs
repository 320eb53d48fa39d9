/*
 * Runs one tab button. CountChildKR rebuilds the cell list under ScrbarRoot with KHNo copies of
 * cell, labels them in the current language, and publishes the tab and point root to khClick. It
 * then highlights this tab, greys its siblings and sets the subtitle. OnClick and OnDrag hold off
 * TouchControl gestures for 0.25 s so that UI touches do not move the camera.
 */
using UnityEngine;

public class btnControl : MonoBehaviour {

    public GameObject root;
    public GameObject root2;
    public GameObject ScrbarRoot;
	public GameObject cell;

	public string KRName;
    public int KHNo;
	
	public UISprite	SubTitleSpr;
	public UILabel	SubTitleLabel;
	public UILabel	SubTitleLabel2;
	public string	KRBtnNo;
	
	public GameObject CombiTap;
	public GameObject KRSubTitleMenu;

    public string SubTitleKor;
    public string SubTitleChn;

    public void CountChildKR()
    {
        KRSubTitleMenu.SetActive(true);
        CombiTap.SetActive(false);
        // The loop ends only when childCount reaches zero, so each destroy must detach its child
        // at once.
        while (ScrbarRoot.transform.childCount > 0)
        {
            NGUITools.Destroy(ScrbarRoot.transform.GetChild(0));
        }
        for (int i = 0; i < KHNo; i++)
        {
            // The template itself is renamed before each copy, so a tab named "ab" with KHNo 3
            // yields cells AB1, AB2 and AB3 with No 0, 1 and 2.
            cell.transform.GetChild(0).name = this.gameObject.name.ToUpper() + (i + 1).ToString();
            
            SubMenuLangSet(cell.transform.GetChild(0).GetComponent<UILabel>(), i);
            cell.GetComponent<khClick>().No = i;
            NGUITools.AddChild(ScrbarRoot, cell);
        }
        // These are static, so every cell's khClick reads them.
        khClick.CurKRName = KRName;

        if (TouchControl.Jessi)
        {
            khClick.MeriPointRoot = root2;
        }
        else
        {
            khClick.MeriPointRoot = root;
        }

        ScrbarRoot.GetComponent<UIGrid>().Reposition();
        ScrbarRoot.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        // Every sibling except "Scroll View", including this tab, is greyed; this tab's On child
        // and labels are restored just below.
        for (int i = 0; i < this.transform.parent.childCount; i++)
        {
            if (this.transform.parent.GetChild(i).name != "Scroll View")
            {
                TapBtnSet(transform.parent.GetChild(i));
            }
        }
        this.transform.FindChild("On").gameObject.SetActive(true);

        this.transform.FindChild("KorLabel").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.Shadow;
        this.transform.FindChild("KorLabel").gameObject.GetComponent<UILabel>().color = Color.white;
        this.transform.FindChild("EngLabel").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.Shadow;
        this.transform.FindChild("EngLabel").gameObject.GetComponent<UILabel>().color = Color.white;
        this.transform.FindChild("ChnLabel").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.Shadow;
        this.transform.FindChild("ChnLabel").gameObject.GetComponent<UILabel>().color = Color.white;
        								
		SubTitleSpr.gameObject.SetActive(true);
		SubTitleSpr.spriteName = "Menu_button_on_" + KRBtnNo;

		SubTitleLabel2.color = Color.clear;
		SubTitleLabel.color = Color.white;

        // Any other language leaves the subtitle text unchanged. For Eng, tabs LI, SI and TE use
        // SubTitleLabel2 and make the main label transparent.
        if (LanguageSet.Language == "Kor")
        {
            SubTitleLabel.text = SubTitleKor; 
        }
        else if (LanguageSet.Language == "Chn")
        {
            SubTitleLabel.text = SubTitleChn;
        }
        else if (LanguageSet.Language == "Eng")
        {
            SubTitleLabel.text = this.transform.FindChild(LanguageSet.Language + "Label").gameObject.GetComponent<UILabel>().text;
            if (KRName == "LI" || KRName == "SI" || KRName == "TE")
            {
                SubTitleLabel2.color = Color.white;
                SubTitleLabel.color = Color.clear;
                SubTitleLabel2.text = this.transform.FindChild(LanguageSet.Language + "Label").gameObject.GetComponent<UILabel>().text;
            }
        }

    }

    /// <summary>
    /// Hides every child except ColorLine, sets the three labels black with no effect, then shows
    /// only the current language's label.
    /// </summary>
    void TapBtnSet(Transform TapBtn)
    {
        for (int i = 0; i < TapBtn.childCount; i++)
        {
            if (TapBtn.GetChild(i).name != "ColorLine")
            {
                TapBtn.GetChild(i).gameObject.SetActive(false);
            }
        }
        TapBtn.FindChild("KorLabel").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
        TapBtn.FindChild("KorLabel").GetComponent<UILabel>().color = Color.black;
        TapBtn.FindChild("EngLabel").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
        TapBtn.FindChild("EngLabel").GetComponent<UILabel>().color = Color.black;
        TapBtn.FindChild("ChnLabel").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
        TapBtn.FindChild("ChnLabel").GetComponent<UILabel>().color = Color.black;
        TapBtn.FindChild(LanguageSet.Language + "Label").gameObject.SetActive(true);
    }
    TextAsset KeyWordsfile;

    /// <summary>
    /// For Kor and Chn, reads the Keywords resource as lines of comma-separated fields. Where field
    /// 0 equals the label's name, it takes field 1 for Kor or field 2 for Chn. With no match the
    /// text stays, and with several matches the last one wins. The file is loaded and split again
    /// for every cell.
    /// </summary>
    void SubMenuLangSet(UILabel BtnLabel, int Number)
    {
        if (LanguageSet.Language == "Kor")
        {
            KeyWordsfile = (TextAsset)Resources.Load("Keywords");
            string[] Keywords = KeyWordsfile.text.Split(new char[] { '\n' });
            for (int j = 0; j < Keywords.Length; j++)
            {
                if (BtnLabel.name == Keywords[j].Split(new char[] { ',' })[0])
                {
                    BtnLabel.text = Keywords[j].Split(new char[] { ',' })[1];
                }
            }
        }
        else if (LanguageSet.Language == "Eng")
        {
            BtnLabel.text = gameObject.name.ToUpper() + (Number+1).ToString();
        }
        else if (LanguageSet.Language == "Chn")
        {
            KeyWordsfile = (TextAsset)Resources.Load("Keywords");
            string[] Keywords = KeyWordsfile.text.Split(new char[] { '\n' });
            for (int j = 0; j < Keywords.Length; j++)
            {
                if (BtnLabel.name == Keywords[j].Split(new char[] { ',' })[0])
                {
                    BtnLabel.text = Keywords[j].Split(new char[] { ',' })[2];
                }
            }
        }
    }
	
	/// <summary>
	/// Blocks camera taps, drags and two-finger drags for 0.25 s; pinches are not blocked here.
	/// </summary>
	void OnClick(){
        TouchControl.nextDragTime = Time.time + 0.25F;
        TouchControl.nextTapTime = Time.time + 0.25F;
        TouchControl.nextTwoFingerDrag = Time.time + 0.25f;
    }
	void OnDrag(){
        TouchControl.nextDragTime = Time.time + 0.25F;
        TouchControl.nextTapTime = Time.time + 0.25F;
        TouchControl.nextTwoFingerDrag = Time.time + 0.25f;
    }
}
