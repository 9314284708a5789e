/*
 * Draws a pause button while the menugarage component's garage flag is false; pressing it sets
 * Time.timeScale to 0 and shows a centred PAUSE label, and pressing it again restores a time scale
 * of 1.
 */
using UnityEngine;

public class Pause_button : MonoBehaviour {
	public Texture2D button_pause;
	bool pause;
	public Font myfont;
	public GameObject menugarage;
	// Use this for initialization
	void Start () {
	
	}

	 void OnGUI () {
		if (menugarage.GetComponent<menugarage>().garage) {
		
		} else  {
			if (pause) {
				GUI.skin.label.fontSize = 50;
				GUI.skin.label.normal.textColor = Color.white;
				GUI.skin.font = myfont;
				GUI.Label (new Rect(Screen.width/2-50,Screen.height/2-50,400,80),"PAUSE");
				if (GUI.Button (new Rect(Screen.width-100,20,80,80),button_pause,"")) {
					Time.timeScale = 1;
					pause = false;
				}
			} else {
				if(GUI.Button (new Rect(Screen.width-100,20,80,80),button_pause,"")) {
					Time.timeScale = 0;
					pause = true;
				}
				
			}
		}
	}
}
