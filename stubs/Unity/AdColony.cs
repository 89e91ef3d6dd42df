/*
 * Stand-in for the AdColony ad service (plain): Configure makes it configured, configured zones
 * have a V4VC video ready, and ShowV4VC prints that the video played and fires OnV4VCResult.
 */
using System;
using System.Collections.Generic;

public static class AdColony
{
	public delegate void AdColonyV4VCResultDelegate(bool success, string name, int amount);
	public static AdColonyV4VCResultDelegate OnV4VCResult;

	static readonly HashSet<string> zones = new HashSet<string>();

	public static bool configured { get; private set; }

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		configured = true;
		zones.UnionWith(zoneIds);
	}

	public static bool IsV4VCAvailable(string zoneId) { return configured && zones.Contains(zoneId); }

	public static string StatusForZone(string zoneId) { return zones.Contains(zoneId) ? "active" : "undefined"; }

	public static bool ShowV4VC(bool popupResult, string zoneId)
	{
		if (!IsV4VCAvailable(zoneId)) return false;
		Console.WriteLine("adcolony video played in zone " + zoneId);
		if (OnV4VCResult != null) OnV4VCResult(true, "reward", 1);
		return true;
	}
}
