using UnityEngine;

public class menugarage : MonoBehaviour {

	public GameObject car01;
	public GameObject car01garage;
	public GameObject cargarage;
	public GameObject mobileControl;
	public GameObject wheels0;
	public GameObject wheels1;
	public GameObject wheels2;

	public GameObject wheels0garage;
	public GameObject wheels1garage;
	public GameObject wheels2garage;

	public Texture2D PanelTexture;
	public Texture2D button_garage;
	public Texture2D garageclosetex;

	public GameObject camera;

	public Material car01mat;
	
	public float EngineLvl;
	public float TransLvl;
	public float WheelLvl;
	public float ColorLvl;

	public float EngineTorqueLvl_0;
	public float EngineTorqueLvl_1;
	public float EngineTorqueLvl_2;
	public float EngineTorqueLvl_3;

	public float MaxSpeedLvl_0;
	public float MaxSpeedLvl_1;
	public float MaxSpeedLvl_2;
	public float MaxSpeedLvl_3;
	
	public GUIStyle line;
	public GUIStyle engine_but;
	public GUIStyle trans_but;
	public GUIStyle wheel_but;
	public GUIStyle color_but;
	public GUIStyle engine_but_lvl;
	public GUIStyle engine_but_buy;
	public GUIStyle trans_but_lvl;
	public GUIStyle trans_but_buy;
	public GUIStyle wheel_but_lvl;
	public GUIStyle wheel_but_buy;
	public GUIStyle upline;
	public GUIStyle coins_label;
	public GUIStyle buycoins;
	public GUIStyle backtogame;
	public GUIStyle label1;
	public GUIStyle label2;

	public GUIStyle label_coin;
	
	public Font myfont;

	public bool garage;
	bool nocoins;
	bool coins_buy;
	bool reclam;
	
	private GUIStyle garageText = new GUIStyle();
	bool buttongarage = true;
	public static float coins = 0;
	public static float killed_zombies;



	//********ADCOLONY**************
	public string appVersion = "1.0";     // replace this with your app's version
	public string appId = "";             // replace this with the app ID provided from AdColony Publisher Dashboard
	public string zoneId = "";             // zone ID


	
	Color RandomColour(){
		float r = Random.value;
		float g = Random.value;
		float b = Random.value;
		return new Color (r, g, b);
	}
	

	// Use this for initialization
	void Start () {

		AdmobVNTIS_Interstitial _AdmobVNTIS_Interstitial = AdmobVNTIS_Interstitial._get();
		if(_AdmobVNTIS_Interstitial!=null) {	
			_AdmobVNTIS_Interstitial.OnAdOpened += callThisMethodWhenAdOpened;
		}

		ConfigureZoneString ();
		
		// Configure AdColony in your ON START method to make sure that everything is loaded as soon as possible.
		AdColony.Configure( appVersion, appId, new string[] { zoneId } );
		
		// Set an availability change delegate. This can be used to update your UI when
		// ads become available.
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;

		// *** V4VC
		AdColony.OnV4VCResult = UpdateCurrencyText;
		
		if (PlayerPrefs.HasKey ("coins")) {
			coins= PlayerPrefs.GetFloat("coins");
		} else {
			coins=0;
		}
		
		if (PlayerPrefs.HasKey ("EngineLVL")) {
			EngineLvl= PlayerPrefs.GetFloat("EngineLVL");
		} else {
			EngineLvl=0;
		}
		
		if (PlayerPrefs.HasKey ("TransLVL")) {
			TransLvl= PlayerPrefs.GetFloat("TransLVL");
		} else {
			TransLvl=0;
		}
		
		if (PlayerPrefs.HasKey ("WheelLVL")) {
			WheelLvl= PlayerPrefs.GetFloat("WheelLVL");
		} else {
			WheelLvl=0;
		}
		
		if (PlayerPrefs.HasKey ("ColorLVL")) {
			ColorLvl= PlayerPrefs.GetFloat("ColorLVL");
			car01mat.color = new Color(PlayerPrefs.GetFloat("ColorR"), PlayerPrefs.GetFloat("ColorG"), PlayerPrefs.GetFloat("ColorB"));
		} else {
			ColorLvl=0;
		}
		
		garage = true;
		buttongarage=false;

		killed_zombies = 0;


		
	}
	
	
	// Update is called once per frame
	void Update () {

	}


	// *** ADCOLONY

	
	public void ConfigureZoneString () {
		#if UNITY_ANDROID

		appId = "YOUR_ADCOLONY_APP_ID";
		zoneId = "YOUR_ADCOLONY_ZONE_ID";

		#else
		appId = "App ID";
		zoneId = "Zone ID";
		#endif
		
	}
	
	public void OnAdAvailabilityChange (bool available, string zoneIdChanged) {
		if ( available && zoneId == zoneIdChanged) {
			reclam = true;
		}
		else{
			reclam = false;
		}
	}
	
	
	// *** V4VC Callback
	
	public void UpdateCurrencyText (bool success, string currencyName, int currencyAwarded) {
		if (success) {
			coins += currencyAwarded;
			PlayerPrefs.SetFloat("coins", coins);
		}
	}

	void OnGUI()
	{ 

		if(buttongarage && GUI.Button (new Rect (Screen.width - 100, 120, 80, 80), button_garage, string.Empty)) {
			
			garage = true;
			buttongarage=false;
		}
		
		if(garage)
		{

			car01.GetComponent<evacuation>().evac = false;

			camera.GetComponent<CamManager>().camerachange = false;
			camera.GetComponent<CamManager>().cameraChangeCount = 0;
			car01.GetComponent<CarControllerV2>().canControl = false;
			car01.GetComponent<CarControllerV2>().mobileController = false;
			camera.GetComponent<CamManager>().enabled = true;
			camera.GetComponent<CamManager>().target = cargarage;

			mobileControl.active = false;
			
			GUI.Label ( new Rect(0, 0, Screen.width, Screen.height/8 ), string.Empty, upline);
			GUI.Label (new Rect(Screen.width/2.2f, 10, Screen.width/8, Screen.height/12 ), string.Empty + Mathf.CeilToInt(coins), coins_label);
			
			if(GUI.Button (new Rect (Screen.width/1.65f, 10, Screen.height/12, Screen.height/12 ), string.Empty, buycoins)) {
				coins_buy = true;
			}
			
			if(GUI.Button (new Rect (Screen.width/1.17f, 10, Screen.width/8, Screen.height/12 ), string.Empty , backtogame)) {
				
				car01.GetComponent<evacuation>().evac = true;

				camera.GetComponent<CamManager>().camerachange = true;
				car01.GetComponent<CarControllerV2>().canControl = true;
				car01.GetComponent<CarControllerV2>().mobileController = true;
				camera.GetComponent<CamManager>().enabled = true;
				camera.GetComponent<CamManager>().target = car01;

				garage = false;
				buttongarage=true;
				mobileControl.active = true;
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
			
			
			//****************  LINE 1 *************
			
			GUI.Label (new Rect (Screen.width/15, 0, Screen.width/7, Screen.height ), string.Empty, line);
			
			// ************* ENGINE LVL *************
			
			if(EngineLvl==0){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/20 , Screen.width/10, Screen.width/10), string.Empty , engine_but)) {
					if(coins>=1 & !nocoins & !coins_buy){
						EngineLvl=1;
						car01.GetComponent<CarControllerV2>().EngineTorque = EngineTorqueLvl_1;
						coins--;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("EngineLVL", EngineLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/50, Screen.width/17, Screen.height/15 ), "1", engine_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/6, Screen.width/30, Screen.height/20 ), "0", engine_but_lvl);
			}
			if(EngineLvl==1){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/20 , Screen.width/10, Screen.width/10), string.Empty, engine_but)) {
					if(coins>=2 & !nocoins & !coins_buy){
						EngineLvl=2;
						car01.GetComponent<CarControllerV2>().EngineTorque = EngineTorqueLvl_2;
						coins-=2;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("EngineLVL", EngineLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/50, Screen.width/17, Screen.height/15 ), "2", engine_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/6, Screen.width/30, Screen.height/20 ), "1", engine_but_lvl);
			}
			if(EngineLvl==2){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/20 , Screen.width/10, Screen.width/10 ), string.Empty, engine_but)) {
					if(coins>=3 & !nocoins & !coins_buy){
						EngineLvl=3;
						car01.GetComponent<CarControllerV2>().EngineTorque = EngineTorqueLvl_3;
						coins-=3;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("EngineLVL", EngineLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/50, Screen.width/17, Screen.height/15 ), "3", engine_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/6, Screen.width/30, Screen.height/20 ), "2", engine_but_lvl);
			}
			if(EngineLvl==3){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/20 , Screen.width/10, Screen.width/10), string.Empty, engine_but)) {
				}
				GUI.Label ( new Rect(Screen.width/6, Screen.height/6, Screen.width/30, Screen.height/20 ), "3", engine_but_lvl);
			}
			
			
			// ***************** TRANSMISION LVL **********************
			
			if(TransLvl==0){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/3.5f , Screen.width/10, Screen.width/10 ), string.Empty, trans_but)) {
					if(coins>=1 & !nocoins& !coins_buy){
						TransLvl=1;
						car01.GetComponent<CarControllerV2>().maxSpeed = MaxSpeedLvl_1;
						coins-=1;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("TransLVL", TransLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/3.9f, Screen.width/17, Screen.height/15 ), "1", trans_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/2.5f, Screen.width/30, Screen.height/20 ), "0", trans_but_lvl);
			}
			if(TransLvl==1){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/3.5f , Screen.width/10, Screen.width/10 ), string.Empty , trans_but)) {
					if(coins>=2  & !nocoins & !coins_buy){
						TransLvl=2;
						car01.GetComponent<CarControllerV2>().maxSpeed = MaxSpeedLvl_2;
						coins-=2;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("TransLVL", TransLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/3.9f, Screen.width/17, Screen.height/15 ), "2", trans_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/2.5f, Screen.width/30, Screen.height/20 ), "1", trans_but_lvl);
			}
			if(TransLvl==2){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/3.5f , Screen.width/10, Screen.width/10 ), string.Empty, trans_but)) {
					if(coins>=3 & !nocoins & !coins_buy){
						TransLvl=3;
						car01.GetComponent<CarControllerV2>().maxSpeed = MaxSpeedLvl_3;
						coins-=3;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("TransLVL", TransLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/3.9f, Screen.width/17, Screen.height/15 ), "3", trans_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/2.5f, Screen.width/30, Screen.height/20 ), "2", trans_but_lvl);
			}
			if(TransLvl==3){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/3.5f , Screen.width/10, Screen.width/10), string.Empty, trans_but)) {
				}
				GUI.Label ( new Rect(Screen.width/6, Screen.height/2.5f, Screen.width/30, Screen.height/20 ), "3", trans_but_lvl);
			}
			
			
			// ************** WHEEL LVL **********************
			
			if(WheelLvl==0){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/1.9f , Screen.width/10, Screen.width/10 ), string.Empty , wheel_but)) {
					if(coins>=1  & !nocoins & !coins_buy){
						WheelLvl=1;
						car01.GetComponent<CarControllerV2>().FrontLeftWheelT = car01.GetComponent<CarControllerV2>().FLWheelTransform1;
						car01.GetComponent<CarControllerV2>().FrontRightWheelT = car01.GetComponent<CarControllerV2>().FRWheelTransform1;
						car01.GetComponent<CarControllerV2>().RearLeftWheelT = car01.GetComponent<CarControllerV2>().RLWheelTransform1;
						car01.GetComponent<CarControllerV2>().RearRightWheelT = car01.GetComponent<CarControllerV2>().RRWheelTransform1;
						wheels0.active = false;
						wheels1.active = true;
						wheels2.active = false;

						wheels0garage.active = false;
						wheels1garage.active = true;
						wheels2garage.active = false;
						coins-=1;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("WheelLVL", WheelLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/2, Screen.width/17, Screen.height/15 ), "1", wheel_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/1.56f, Screen.width/30, Screen.height/20 ), "0", wheel_but_lvl);
			}
			if(WheelLvl==1){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/1.9f , Screen.width/10, Screen.width/10 ), string.Empty , wheel_but)) {
					if(coins>=2 & !nocoins & !coins_buy){
						WheelLvl=2;
						car01.GetComponent<CarControllerV2>().FrontLeftWheelT = car01.GetComponent<CarControllerV2>().FLWheelTransform2;
						car01.GetComponent<CarControllerV2>().FrontRightWheelT = car01.GetComponent<CarControllerV2>().FRWheelTransform2;
						car01.GetComponent<CarControllerV2>().RearLeftWheelT = car01.GetComponent<CarControllerV2>().RLWheelTransform2;
						car01.GetComponent<CarControllerV2>().RearRightWheelT = car01.GetComponent<CarControllerV2>().RRWheelTransform2;
						wheels0.active = false;
						wheels1.active = false;
						wheels2.active = true;

						wheels0garage.active = false;
						wheels1garage.active = false;
						wheels2garage.active = true;
						coins-=2;
						car01garage.transform.localPosition = new Vector3(1242.5f, -26.5f, 2161.05f);
						PlayerPrefs.SetFloat("WheelLVL", WheelLvl); 
						PlayerPrefs.SetFloat("coins", coins);
					}else{
						nocoins =true;
					}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/2, Screen.width/17, Screen.height/15 ), "2", wheel_but_buy);
				GUI.Label ( new Rect(Screen.width/6, Screen.height/1.56f, Screen.width/30, Screen.height/20 ), "1", wheel_but_lvl);
			}
			if(WheelLvl==2){
				if(GUI.Button (new Rect (Screen.width/11, Screen.height/1.9f , Screen.width/10, Screen.width/10 ), string.Empty , wheel_but)) {
				}
				GUI.Label ( new Rect(Screen.width/6, Screen.height/1.56f, Screen.width/30, Screen.height/20 ), "2", wheel_but_lvl);
			}

				if(GUI.Button (new Rect (Screen.width/11, Screen.height/1.3f , Screen.width/10, Screen.width/10 ), string.Empty , color_but)) {
				if(coins>=1  & !nocoins & !coins_buy){
					car01mat.color = RandomColour();
					ColorLvl=1;
					coins-=1;
					PlayerPrefs.SetFloat("ColorLVL", ColorLvl);
					PlayerPrefs.SetFloat("ColorR", car01mat.color.r);
					PlayerPrefs.SetFloat("ColorG", car01mat.color.g);
					PlayerPrefs.SetFloat("ColorB", car01mat.color.b);
					PlayerPrefs.SetFloat("coins", coins);
				}else{
					nocoins =true;
				}
				}
				GUI.Label ( new Rect(Screen.width/9, Screen.height/1.35f, Screen.width/17, Screen.height/15 ), "1", engine_but_buy);

			if(nocoins){
				
				GUI.Label ( new Rect(0, 0, Screen.width, Screen.height ), string.Empty, upline);
				GUI.Label ( new Rect(Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4 , Screen.width/2, Screen.height/3 ), "Not enough parts, you want more?", label1);
				if(GUI.Button(new Rect(Screen.width/1.82f, Screen.height/1.6f, Screen.width/5, Screen.width/10),
				              "YES", label1)) {
					coins_buy = true;
					nocoins = false;
				}
				if(GUI.Button(new Rect(Screen.width/4, Screen.height/1.6f, Screen.width/5, Screen.width/10),
				              "NO", label1)) {
					nocoins = false;
				}		
			}

			if(coins_buy){
				
				GUI.Label ( new Rect(0, 0, Screen.width, Screen.height ), string.Empty, upline);
				GUI.Label ( new Rect(Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4 , Screen.width/2, Screen.height/3 ), "Watch Video FREE", label1);
				GUI.Label(new Rect(Screen.width/2, Screen.height/2.3f, Screen.height /10,  Screen.height /10), "+ 1", label_coin);
				if(reclam){

					if(GUI.Button(new Rect(Screen.width/4, Screen.height/1.6f, Screen.width/5, Screen.width/10),
					              "WHATCH", label1)){
					      if(AdColony.IsVideoAvailable( zoneId ))
							AdColony.OfferV4VC( true, zoneId );
						
					}

				}else{
					
					if(GUI.Button(new Rect(Screen.width/4, Screen.height/1.6f, Screen.width/5, Screen.width/10),
					              "Not Available", label1)){
						
					}
					GUI.Label ( new Rect(Screen.width/4, Screen.height/1.6f, Screen.width/5, Screen.width/10), "Check the connection", label2);
				}
				
				if(GUI.Button(new Rect(Screen.width/1.82f, Screen.height/1.6f, Screen.width/5, Screen.width/10),
				              "Back", label1)) {
					nocoins = false;
					coins_buy=false;
				}
			}

		} else {

			GUI.skin.label.fontSize = 28;
			GUI.skin.label.normal.textColor = Color.white;
			GUI.skin.font = myfont;
			GUI.Label (new Rect(10, 50, 400, 50), "Parts: " + Mathf.CeilToInt(coins));
			GUI.Label (new Rect(10, 90, 400, 50), "Killed zombies: " + Mathf.CeilToInt(killed_zombies));
			
		}
	}


	// *** Admob

	void callThisMethodWhenAdOpened() {
	}

}
