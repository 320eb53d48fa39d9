/*
 * Only holds an index and inspector references; it has no behaviour of its own.
 */
using UnityEngine;

public class WaypointEditor : MonoBehaviour {
		
	public int no;

	public GameObject Old;
	public GameObject New;
	public GameObject KRbtn;

	public CreateText CT;
}
