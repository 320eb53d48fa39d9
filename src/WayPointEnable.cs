/*
 * Deactivates every direct child whose name differs from wpName. The matching child keeps its
 * current state and is never activated here.
 */
using UnityEngine;


public class WayPointEnable : MonoBehaviour
{
    public void WayPointOff(string wpName)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name != wpName)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
