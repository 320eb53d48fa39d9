/*
 * Copies the current tab's label text into this subtitle, on enable and whenever TitleSet is
 * called. Korean and Chinese write to Label, English to Label2, and the unused label is made
 * transparent rather than disabled.
 */
using UnityEngine;

public class CombiSubTitleSet : MonoBehaviour {

    public Transform TapRoot;

    void OnEnable() { TitleSet(); }

    public void TitleSet() {
        // Any other language value leaves both labels untouched.
        if (LanguageSet.Language == "Kor" || LanguageSet.Language == "Chn") {
            transform.FindChild("Label").gameObject.GetComponent<UILabel>().color = Color.white;
            transform.FindChild("Label2").gameObject.GetComponent<UILabel>().color = Color.clear;
            // The source is TapRoot's child named after the language plus Label, for example
            // KorLabel.
            transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = TapRoot.FindChild(LanguageSet.Language + "Label").gameObject.GetComponent<UILabel>().text;
        }
        else if (LanguageSet.Language == "Eng") {
            transform.FindChild("Label").gameObject.GetComponent<UILabel>().color = Color.clear;
            transform.FindChild("Label2").gameObject.GetComponent<UILabel>().color = Color.white;
            transform.FindChild("Label2").gameObject.GetComponent<UILabel>().text = TapRoot.FindChild(LanguageSet.Language + "Label").gameObject.GetComponent<UILabel>().text;
        }
    }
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
