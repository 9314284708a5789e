using UnityEngine;

public class crys_portal : MonoBehaviour
{
	
	
	
	public GameObject Portalenter;
	public static float crystal=0;
	// Use this for initialization
	void Start ()
	{
		
		crystal=0;
		Portalenter.active=false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The portal opens when the count is exactly 6 and nothing here closes it again.
		if(crystal==6){
			
		Portalenter.active=true;
		}
	}

	void OnGUI(){
	// crystal is a float, so it is rounded up before display.
	GUI.Label (new Rect (Screen.width -200, 10, 400, 50), "crystal: "+Mathf.CeilToInt(crys_portal.crystal)+"/6");
}
}
