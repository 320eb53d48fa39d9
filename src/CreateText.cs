using UnityEngine;

/// <summary>
/// Referenced by WaypointEditor for editing waypoints; nothing runs on it.
/// </summary>
public class CreateText : MonoBehaviour {
}
