// Stand-in for the AdMob interstitial plug-in: no ads are fetched; showing one logs it and raises
// OnAdOpened on the one in the scene.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public delegate void AdEvent();
	public event AdEvent OnAdOpened;
	static AdmobVNTIS_Interstitial instance;

	void Awake()
	{
		instance = this;
	}

	public static AdmobVNTIS_Interstitial _get()
	{
		return instance;
	}

	public static void _showInterstitialImmediately()
	{
		Debug.Log("AdMob interstitial shows");
		if (instance != null && instance.OnAdOpened != null)
			instance.OnAdOpened();
	}
}
