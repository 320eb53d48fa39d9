/*
 * Writes the main camera's FOV, pitch or yaw (truncated to whole degrees) to _label each frame.
 * When several flags are set, Y wins over X, and X over zoom.
 */
using UnityEngine;

public class camerainfo : MonoBehaviour {
	public UILabel _label;
	public bool X;
	public bool Y;
	public bool zoom;

	void Update () {
		if(zoom == true)
		{
			_label.text = Camera.main.fieldOfView.ToString();
		}
		if(X == true)
		{
            _label.text = ((int)Camera.main.transform.eulerAngles.x).ToString();
		}
		
		if(Y == true)
		{
			_label.text = ((int)Camera.main.transform.eulerAngles.y).ToString();
		}
	}
}
