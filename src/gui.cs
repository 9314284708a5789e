/*
 * Each frame, draws a vertical strip and three square labels inside it, all sized from the screen;
 * the labels show only their styles and take no input.
 */
using UnityEngine;

public class gui : MonoBehaviour {

	public GUIStyle line;

	public GUIStyle engine_but;
	public GUIStyle trans_but;
	public GUIStyle wheel_but;
	public GUIStyle color_but;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		GUI.Label (new Rect (Screen.width/15, 0, Screen.width/7, Screen.height ), string.Empty, line);

		// Y offsets also come from Screen.width, so the spacing follows width, not height.
		GUI.Label (new Rect (Screen.width/11, Screen.width/20, Screen.width/10, Screen.width/10 ),string.Empty, engine_but);
		GUI.Label (new Rect (Screen.width/11, Screen.width/5.5f, Screen.width/10, Screen.width/10 ),string.Empty, trans_but);
		GUI.Label (new Rect (Screen.width/11, Screen.width/3.15f, Screen.width/10, Screen.width/10 ),string.Empty, wheel_but);



	}
}
