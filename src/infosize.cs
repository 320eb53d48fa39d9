/*
 * Debug readouts and sizing for NGUI widgets. On start it can show an orthographic size or a width
 * figure, or size a sprite from Ucam's orthographic size. When no2 is set, it shows NGUI's screen
 * size every frame.
 */
using UnityEngine;

public class infosize : MonoBehaviour {
	public bool no1;
	public bool no2;
	public bool no3;
	public bool ContentBox;

	public UICamera Ucam;
	public UISprite Uspr;
	// Use this for initialization
	void Start () {
		if(no1 == true)
		{
			gameObject.GetComponent<UILabel>().text = Camera.allCameras[0].orthographicSize.ToString();
		}
		if(no3 == true)
		{
			gameObject.GetComponent<UILabel>().text = (Screen.width * 0.224f * Ucam.gameObject.GetComponent<Camera>().orthographicSize).ToString();
		}
		if(ContentBox == true)
		{
			// Height is screen height × ortho size, and width is 0.224 × screen width × ortho
			// size; a 1920-pixel-wide screen at size 1 gives a width of 430.
			gameObject.GetComponent<UISprite>().height = (int)(Screen.height * Ucam.gameObject.GetComponent<Camera>().orthographicSize);
			gameObject.GetComponent<UISprite>().width = (int)(Screen.width * 0.224f * Ucam.gameObject.GetComponent<Camera>().orthographicSize); 
		}
	}
	void Update()
    {
		if(no2 == true)
		{
			gameObject.GetComponent<UILabel>().text = NGUITools.screenSize.x + " : " + NGUITools.screenSize.y;
		}
	}
}
