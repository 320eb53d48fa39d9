/*
 * GoHome opens a fixed web page with Application.OpenURL. Click and drag push TouchControl's
 * gesture times 0.25 s ahead, as the other menu buttons do.
 */
using UnityEngine;

public class HomePageLink : MonoBehaviour {
    public void GoHome() {
        Application.OpenURL("http://www.homepage.example/");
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
