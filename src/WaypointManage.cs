/*
 * Each TweenStart call replays one child group, chosen by TweenPartNum. Every object in that group
 * is reset to waypoint 2, has its trail disabled, and is re-tweened.
 */
using UnityEngine;


public class WaypointManage : MonoBehaviour
{
    public int TweenPartNum;

    public void TweenStart()
    {
        // Wraps the group index back to 0 once it reaches childCount. A larger value skips the
        // replay entirely.
        if(TweenPartNum == transform.childCount)
        {
            TweenPartNum = 0;
        }

        if(TweenPartNum < transform.childCount)
        {
            for (int i = 0; i < transform.GetChild(TweenPartNum).childCount; i++)
            {
                transform.GetChild(TweenPartNum).GetChild(i).GetComponent<WaypointMove>().currentWaypoint = 2;
                transform.GetChild(TweenPartNum).GetChild(i).GetComponent<TrailRenderer>().enabled = false;
                transform.GetChild(TweenPartNum).GetChild(i).GetComponent<WaypointMove>().tween();
            }
        }
    }
}
