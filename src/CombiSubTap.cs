/*
 * Switches the menu to the combination tab. It hides the title submenu and shows the combination
 * menu. It resets every sibling tab except Scroll View, then highlights this tab in the current
 * language. Within the combination grid it shows only each cell's child named after
 * LanguageSet.Language.
 */
using UnityEngine;

public class CombiSubTap : MonoBehaviour {

    public GameObject CombiMenu;
    public GameObject KRTitleSubMenu;
    
    public void CombiTapSet() {
        KRTitleSubMenu.SetActive(false);
        CombiMenu.SetActive(true);
        // This tab is reset with the others, then gets its On child and white label back below.
        for (int i = 0; i < transform.parent.childCount; i++) {
            if (transform.parent.GetChild(i).name != "Scroll View")
                TapBtnSet(transform.parent.GetChild(i));
        }
        transform.FindChild("On").gameObject.SetActive(true);
        transform.FindChild(LanguageSet.Language + "Label").gameObject.GetComponent<UILabel>().color = Color.white;

        // Transform lookups return null on a missing name, so the grid must sit at Scroll
        // View/CombiGrid inside CombiMenu.
        Transform CombiGrid = CombiMenu.transform.FindChild("Scroll View").FindChild("CombiGrid");
        for (int i = 0; i < CombiGrid.childCount; i++) {
            // Every child of a cell is hidden first, then the one named Kor, Eng or Chn for the
            // current language is shown.
            for (int j = 0; j < CombiGrid.GetChild(i).childCount; j++) {
                    CombiGrid.GetChild(i).GetChild(j).gameObject.SetActive(false);

            }
            CombiGrid.GetChild(i).FindChild(LanguageSet.Language).gameObject.SetActive(true);

        }
    }
    void TapBtnSet(Transform TapBtn) {
        for (int i = 0; i < TapBtn.childCount; i++) {
            // Every child except ColorLine is hidden, the On highlight included. All three labels
            // are blackened with effects cleared, and only the current language's label is
            // reactivated.
            if (TapBtn.GetChild(i).name != "ColorLine")
                TapBtn.GetChild(i).gameObject.SetActive(false);
        }
        TapBtn.FindChild("KorLabel").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
        TapBtn.FindChild("KorLabel").GetComponent<UILabel>().color = Color.black;
        TapBtn.FindChild("EngLabel").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
        TapBtn.FindChild("EngLabel").GetComponent<UILabel>().color = Color.black;
        TapBtn.FindChild("ChnLabel").GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
        TapBtn.FindChild("ChnLabel").GetComponent<UILabel>().color = Color.black;
        TapBtn.FindChild(LanguageSet.Language + "Label").gameObject.SetActive(true);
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
