// Stand-in for the AdColony SDK, with no network: no video is ready in a zone until the host says
// one is. OfferV4VC plays a ready video and answers OnV4VCResult with its reward.
using System.Collections.Generic;
using UnityEngine;

public enum ADCVideoZoneType
{
	V4VC
}

public static class AdColony
{
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
	public delegate void V4VCResultDelegate(bool success, string currencyName, int currencyAwarded);

	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
	public static V4VCResultDelegate OnV4VCResult;
	public const string currencyName = "Credits";
	static List<ADCVideoZone> zones = new List<ADCVideoZone>();
	static Dictionary<string, int> readyRewards = new Dictionary<string, int>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones.Clear();
		readyRewards.Clear();
		foreach (string zoneId in zoneIds)
			zones.Add(new ADCVideoZone(zoneId, ADCVideoZoneType.V4VC));
	}

	// Host: a video that rewards currencyAwarded is now ready in each configured zone.
	public static void VideoReady(int currencyAwarded)
	{
		foreach (ADCVideoZone zone in zones)
		{
			readyRewards[zone.zoneId] = currencyAwarded;
			if (OnAdAvailabilityChange != null)
				OnAdAvailabilityChange(true, zone.zoneId);
		}
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return readyRewards.ContainsKey(zoneId);
	}

	public static void OfferV4VC(bool showPopup, string zoneId)
	{
		int reward;
		if (!readyRewards.TryGetValue(zoneId, out reward))
			return;
		readyRewards.Remove(zoneId);
		Debug.Log("AdColony plays a video in zone " + zoneId);
		if (OnV4VCResult != null)
			OnV4VCResult(true, currencyName, reward);
		if (OnAdAvailabilityChange != null)
			OnAdAvailabilityChange(false, zoneId);
	}
}
