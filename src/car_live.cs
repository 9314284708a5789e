/*
 * Keeps the car's health in a static field and draws it as a row of ten icons while the menugarage
 * component's garage flag is false. Entering a trigger tagged water costs 100 health and shows a
 * full-screen overlay. At zero or below, a game-over panel appears, ignoring the garage flag, and
 * its Restart button returns the car and the menugarage counters to their starting state.
 */
using UnityEngine;

public class car_live : MonoBehaviour {
	public Texture2D live_ico;
	public Texture2D live_ico2;
	public Texture2D live_ico3;
	public static float health;
	public Texture2D texture_failed;
	 /// <summary>
	 /// Set by the last trigger entered: true for water and false for any other tag.
	 /// </summary>
	 bool water;
	public Texture2D water_transparent;
	public GameObject menugarage1;
	public Font myfont;
	public GUIStyle label;
	public Color graycolor= new Color(0.2f, 0.2f, 0.2f);
  

	// Use this for initialization
	void Start () {
		health=100;
	}
	
	// Update is called once per frame
	void Update () {
		// Limits health to between -1 and 100 each frame, so repeated damage cannot pile up far
		// below zero.
		health = Mathf.Clamp(health, -1f, 100f);
	}
	void OnTriggerEnter(Collider other){
		if (other.CompareTag("water")) {
			water=true;
			// Subtracting 100 from any health in range leaves zero or less, which brings up the
			// game-over panel.
			health-=100;
		}else {
			water=false;
		}
	}
	 void OnGUI () {
		if (water) {
			// Drawn before the garage check and before the icons, so it shows even in the garage
			// and the icons are drawn over it.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),water_transparent);
		}
		if (menugarage1.GetComponent<menugarage>().garage) {
			
		} else  {
			// Ten slots sit 35 pixels apart from x=10. Slot i shows live_ico3 when health <= 10i,
			// live_ico2 from 10i+1 to 10i+5 and live_ico from 10i+6 upward, and each group is
			// drawn over the one before. For health 47, slot 4 (x=150) gets live_ico and slot 5
			// (x=185) gets live_ico3, so five slots are full.
			if(health<=0){
				GUI.DrawTexture(new Rect(10,10,32,32),live_ico3);
			}
			if(health<=10){
				GUI.DrawTexture(new Rect(45,10,32,32),live_ico3);
			}
			if(health<=20){
				GUI.DrawTexture(new Rect(80,10,32,32),live_ico3);
			}
			if(health<=30){
				GUI.DrawTexture(new Rect(115,10,32,32),live_ico3);
			}
			if(health<=40){
				GUI.DrawTexture(new Rect(150,10,32,32),live_ico3);
			}
			if(health<=50){
				GUI.DrawTexture(new Rect(185,10,32,32),live_ico3);
			}
			if(health<=60){
				GUI.DrawTexture(new Rect(220,10,32,32),live_ico3);
			}
			if(health<=70){
				GUI.DrawTexture(new Rect(255,10,32,32),live_ico3);
			}
			if(health<=80){
				GUI.DrawTexture(new Rect(290,10,32,32),live_ico3);
			}
			if(health<=90){
				GUI.DrawTexture(new Rect(325,10,32,32),live_ico3);
			}
			if(health<=5 && health>=1){
				GUI.DrawTexture(new Rect(10,10,32,32),live_ico2);
			}
			if(health<=15 && health>=11){
				GUI.DrawTexture(new Rect(45,10,32,32),live_ico2);
			}
			if(health<=25 && health>=21){
				GUI.DrawTexture(new Rect(80,10,32,32),live_ico2);
			}
			if(health<=35 && health>=31){
				GUI.DrawTexture(new Rect(115,10,32,32),live_ico2);
			}
			if(health<=45 && health>=41){
				GUI.DrawTexture(new Rect(150,10,32,32),live_ico2);
			}
			if(health<=55 && health>=51){
				GUI.DrawTexture(new Rect(185,10,32,32),live_ico2);
			}
			if(health<=65 && health>=61){
				GUI.DrawTexture(new Rect(220,10,32,32),live_ico2);
			}
			if(health<=75 && health>=71){
				GUI.DrawTexture(new Rect(255,10,32,32),live_ico2);
			}
			if(health<=85 && health>=81){
				GUI.DrawTexture(new Rect(290,10,32,32),live_ico2);
			}
			if(health<=95 && health>=91){
				GUI.DrawTexture(new Rect(325,10,32,32),live_ico2);
			}
			if(health>=6){
				GUI.DrawTexture(new Rect(10,10,32,32),live_ico);
			}
			if(health>=16){
				GUI.DrawTexture(new Rect(45,10,32,32),live_ico);
			}
			if(health>=26){
				GUI.DrawTexture(new Rect(80,10,32,32),live_ico);
			}
			if(health>=36){
				GUI.DrawTexture(new Rect(115,10,32,32),live_ico);
			}
			if(health>=46){
				GUI.DrawTexture(new Rect(150,10,32,32),live_ico);
			}
			if(health>=56){
				GUI.DrawTexture(new Rect(185,10,32,32),live_ico);
			}
			if(health>=66){
				GUI.DrawTexture(new Rect(220,10,32,32),live_ico);
			}
			if(health>=76){
				GUI.DrawTexture(new Rect(255,10,32,32),live_ico);
			}
			if(health>=86){
				GUI.DrawTexture(new Rect(290,10,32,32),live_ico);
			}
			if(health>=96){
				GUI.DrawTexture(new Rect(325,10,32,32),live_ico);
			}
		}
		if(health<=0){
			GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.height/2),texture_failed);
			GUI.skin.label.fontSize = 45;
			GUI.skin.label.normal.textColor = Color.white;
			GUI.skin.font = myfont;
			GUI.Label (new Rect(Screen.width/3,Screen.height/3,400,80),"GAME OVER");
			if ( GUI.Button (new Rect (Screen.width/3,Screen.height/2, Screen.width/3, Screen.height/8), "Restart", label)) {
				// Restores the level-0 engine torque and top speed and puts the stored original
				// wheel transforms back on the car.
				gameObject.GetComponent<CarControllerV2>().EngineTorque = menugarage1.GetComponent<menugarage>().EngineTorqueLvl_0;
				gameObject.GetComponent<CarControllerV2>().maxSpeed = menugarage1.GetComponent<menugarage>().MaxSpeedLvl_0;
				gameObject.GetComponent<CarControllerV2>().FrontLeftWheelT=gameObject.GetComponent<CarControllerV2>().FLWheelTransform0;
				gameObject.GetComponent<CarControllerV2>().FrontRightWheelT=gameObject.GetComponent<CarControllerV2>().FRWheelTransform0;
				gameObject.GetComponent<CarControllerV2>().RearLeftWheelT=gameObject.GetComponent<CarControllerV2>().RLWheelTransform0;
				gameObject.GetComponent<CarControllerV2>().RearRightWheelT=gameObject.GetComponent<CarControllerV2>().RRWheelTransform0;
				// Only the level-0 wheel objects stay active, on the car and in the garage view,
				// and the car material returns to graycolor.
				menugarage1.GetComponent<menugarage>().wheels0.active=true;
				menugarage1.GetComponent<menugarage>().wheels1.active=false;
				menugarage1.GetComponent<menugarage>().wheels2.active=false;
				menugarage1.GetComponent<menugarage>().wheels0garage.active=true;
				menugarage1.GetComponent<menugarage>().wheels1garage.active=false;
				menugarage1.GetComponent<menugarage>().wheels2garage.active=false;
				menugarage1.GetComponent<menugarage>().car01mat.color=graycolor;
				// Puts the car back at a fixed position and heading, clears the coin and kill
				// counters and restores full health, which hides this panel on the next GUI pass.
				gameObject.transform.localPosition=new Vector3(1147.84f,	-17.53f,2237.45f);
				gameObject.transform.localEulerAngles=new Vector3(0,248.8f,0);
				menugarage.coins=0;
				menugarage.killed_zombies=0;
				health=100;
				water=false;
				}}}
}
