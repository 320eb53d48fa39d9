/*
 * Rotates this object about Z between 0 and 180 degrees on each toggle, keeping Show true while it
 * is at 180.
 */
using UnityEngine;

public class ArrowBtn : MonoBehaviour {
    public bool Show;

    public void ToggleSideBar() {
        if (Show == true) {
            transform.rotation = Quaternion.Euler(0,0,0);
            Show = false;
        }
        else {
            transform.rotation = Quaternion.Euler(0, 0, 180);
            Show = true;
        }
            
    }
    
}
