/*
 * Hops this object along PathObj's children named 0, 1, 2… using iTween, one hop per completed
 * tween. At the end it hides the trail and asks the WaypointManage two parents up to start the
 * next part.
 */
using UnityEngine;
using System.Collections;

public class WaypointMove : MonoBehaviour {

	public int currentWaypoint;
	public GameObject PathObj;
	public Vector3[] path;
	public float speed;
	public bool SubPart = false;

    GameObject TweenManager;

    void Start()
    {
        if (PathObj)
        {
            path = new Vector3[PathObj.transform.childCount];

            for (int i = 0; i < path.Length; i++)
            {
                path[i] = PathObj.transform.FindChild(i.ToString()).position;
            }
        }

        // Without PathObj, path must already be filled in the inspector, because path[0] is read
        // here.
        transform.position = path[0];

        TweenManager = transform.parent.parent.gameObject;
	}

	/// <summary>
	/// Waits waitTime seconds after stopping; tween passes 100 fixed steps, which is 2 s at the
	/// default step. SubPart objects reset without advancing the manager.
	/// </summary>
	IEnumerator TweenEnd(float waitTime)
	{
		iTween.Stop(this.gameObject);
		yield return new WaitForSeconds(waitTime);
		GetComponent<TrailRenderer>().enabled = false;
		currentWaypoint = 0;

		if (SubPart == false)
		{
			TweenManager.GetComponent<WaypointManage>().TweenPartNum++;
			TweenManager.GetComponent<WaypointManage>().TweenStart();
		}
	}

	/// <summary>
	/// Called to start and again by the oncomplete callback. With 7 points it visits indices 0, 2
	/// and 4, then ends on the next call. The trail is on from the hop to index 4 onward.
	/// </summary>
	public void tween()
	{
		if (currentWaypoint >= 3)
		{
			GetComponent<TrailRenderer>().enabled = true;
		}

		if (currentWaypoint < path.Length - 2)
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", path[currentWaypoint], "axis", "xyz", "time", speed, "easetype", "linear", "oncomplete", "tween"));
			currentWaypoint += 2;
		}
		else
		{
			StartCoroutine(TweenEnd(100 * Time.fixedDeltaTime));
		}
	}
}
