using UnityEngine;

public class PlayV4VCAdButton : GUITextureButton
{
	
	// This GUIText is where the currency balance will be displayed.
	public GUIText currencyText;
	
	// This GUITexture will change its texture to readyTexture when videos are 
	// ready to play, and notReadyTexture when they aren't.
	public GUITexture videoZoneStateTexture;
	public Texture readyTexture;
	public Texture notReadyTexture;
	
	// You will need your own currency interface script running in conjunction with this one,
	// since AdColony can't know how you store your own game's virtual currency.
	// For simplicity's sake, this code assumes that you store the players' currencies locally 
	// in an int.
	public int currencyAmount;
	
	// You will need to fill in these AdColony credentials below using the credentials given to you via the AdColony Admin Portal.
	public string appVersion = "1.0"; // Can be any string. You can use this to version your app if you want.
	public string appId = string.Empty;
	public string zoneId = string.Empty;
	
	/// <summary>
	/// ConfigureZoneString runs before AdColony.Configure, so the placeholder credentials replace
	/// any appId or zoneId set in the inspector.
	/// </summary>
	public override void Start ()
	{
		base.Start();
		
		// This fills in the AdColony credentials used below.
		ConfigureZoneString();
		
		// Now that we've done that, we can configure AdColony with our application and zone.
		AdColony.Configure(appVersion, appId, new string[] {zoneId});
		
		// This function is triggered whenever a video zone changes state from ready to unready or vice versa.
		// You should use it to let your players know whether or not they can play videos at the moment.
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
		
		// This function is triggered whenever a video has finished playing and virtual currency has been rewarded.
		AdColony.OnV4VCResult = UpdateCurrencyText;
	}
	
	
	void Update ()
	{
	
	}
	
	
	/// <summary>
	/// Overwrites both fields every time it runs. AdColony only gets real credentials once these
	/// strings are replaced.
	/// </summary>
	public void ConfigureZoneString()
	{
		// You need to fill in these AdColony credentials using the credentials given to you via the AdColony Admin Portal.
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneId = "YOUR_ADCOLONY_ZONE_ID";
	}
	
	
	/// <summary>
	/// Only a report that this button's own zone is available shows readyTexture. Any other report,
	/// including one saying a different zone became available, switches to notReadyTexture.
	/// </summary>
	public void OnAdAvailabilityChange(bool available, string zoneIdChanged)
	{
		// Is the zone that just got updated the same as our zone?
		if (available == true && zoneId == zoneIdChanged)
		{
			// Update texture
			videoZoneStateTexture.texture = readyTexture;
		}
		// Otherwise, adjust the state of the ad zone availability indicator to match.
		else
		{
			// Update texture
			videoZoneStateTexture.texture = notReadyTexture;
		}
	}
	
	
	/// <summary>
	/// The balance exists only in currencyAmount and is not persisted. For example, 10 awarded onto
	/// a balance of 5 shows "Name: 15".
	/// </summary>
	public void UpdateCurrencyText(bool success, string currencyName, int currencyAwarded)
	{
		// This just sets up a few general-purpose log messages. 
		Debug.Log("OnV4VCResult WAS JUST TRIGGERED.");
		Debug.Log("Was Successful: " + success);
		Debug.Log("--------------------------------");
		
		// Let's add the amount of currency that was awarded to the local currency variable.
		currencyAmount = currencyAmount + currencyAwarded;
		
		// Now I will update the text on screen with the name of AdColony's view-to-earn virtual currency and
		// the amount of currency in the wallet. This is stored in the public variable "currencyText".
		if (currencyText != null)
		{
			// currencyName comes from AdColony, so the label shows the reward name configured for
			// the zone.
			currencyText.GetComponent<GUIText>().text = currencyName + ": " + currencyAmount;
		}
		
	}
	
	
	
	/// <summary>
	/// The availability check comes first, so a press with no ready video only logs and offers
	/// nothing.
	/// </summary>
	public override void PerformButtonPressLogic()
	{
		if (AdColony.IsVideoAvailable(zoneId))
		{
			//Code that will actually play back a video ad. 
			Debug.Log(this.gameObject.name + " triggered playing a video ad.");
			AdColony.OfferV4VC(true, zoneId);
		}
		else
		{
			Debug.Log(this.gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
		}
	}
}
