/*
 * Toggles the sirena object with a button: each press steps migalkaChangeCount, wrapping from 2
 * back to 0, and Update turns sirena off for 0 and on for 1 every frame.
 */
using UnityEngine;

public class migalka : MonoBehaviour {

	public GameObject sirena;

	public Texture2D button_changemigalka;


	public int migalkaChangeCount;
	public bool migalkachange = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		switch (migalkaChangeCount)
		{
		case 0:
			sirena.active = false;
			break;
		case 1:
			sirena.active = true;
			break;
		case 2:
			break;
			
		}


	}

	void OnGUI ()
	{
		

		if(migalkachange && GUI.Button (new Rect (Screen.width - 100, 250 , 80, 80), button_changemigalka, string.Empty)) {
			
			migalkaChangeCount += 1;
			
			if(migalkaChangeCount == 2){
				
				migalkaChangeCount = 0;
			}
		}

	}


}
