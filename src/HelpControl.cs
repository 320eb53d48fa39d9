/*
 * Shows or hides all objects listed in HelpUIs at once through its two public methods.
 */
using UnityEngine;

public class HelpControl : MonoBehaviour {

    public GameObject[] HelpUIs;

    public void HelpUIOn() {
        foreach (GameObject go in HelpUIs) {
            go.SetActive(true);
        }
    }
    public void HelpUIOff() {
        foreach (GameObject go in HelpUIs) {
            go.SetActive(false);
        }
    }
    
}
