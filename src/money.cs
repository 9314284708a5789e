/*
 * Draws the money1 amount, rounded up, as a white 24 pt label, so 12.2 shows "Money: 13 $".
 */
using UnityEngine;

public class money : MonoBehaviour {
	
	public float money1;
	public float guiWidth;
	GUIStyle styleMoney = new GUIStyle(); 
	
	void Start () {
			guiWidth = Screen.width/2-200;
	}
	
	
	void Update () {
		
	}
	
	void OnGUI(){
            styleMoney.fontSize = 24;
            styleMoney.normal.textColor = Color.white;
			GUI.Label(new Rect(200 ,10, 400, 150), "Money: "+Mathf.CeilToInt(money1)+" $", styleMoney);
		
	}
	
	
}
