/*
 * Offers a button that moves this object to a fixed local position with no rotation, restarts a
 * cooldown and shows an interstitial ad. Update counts the cooldown down each frame.
 */
using UnityEngine;

public class evacuation : MonoBehaviour {


	public Texture2D button_evacu;


	public float reloadtime;
	public bool evac = true;

	// Use this for initialization
	void Start () {

		AdmobVNTIS_Interstitial _AdmobVNTIS_Interstitial = AdmobVNTIS_Interstitial._get();
		if(_AdmobVNTIS_Interstitial!=null) {	
			_AdmobVNTIS_Interstitial.OnAdOpened += callThisMethodWhenAdOpened;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(reloadtime>0)
			reloadtime -= Time.deltaTime;
	}


	void OnGUI ()
	{
		// The button shows only while reloadtime is at most 1. A press adds 120, so 0.5 becomes
		// 120.5 and the next press waits about 119.5 seconds.
		if(evac && reloadtime<=1 &&  GUI.Button (new Rect (20, 150 , 80, 80), button_evacu, string.Empty)) {
			gameObject.transform.localPosition = new Vector3(1147.1f, -17f, 2234.4f);
			gameObject.transform.localRotation= Quaternion.identity;
			reloadtime += 120;
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

	}

	void callThisMethodWhenAdOpened() {
	}



}
