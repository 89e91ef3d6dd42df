/*
 * Sits on the "AdColony" object: on start it configures AdColony for the rewarded-video zone and
 * takes its V4VC result, storing a successful reward in amountForVideo for AdCoVideoAdCalling to
 * pick up. onVideoAddCall, reached by SendMessage, shows the video.
 */
using UnityEngine;

public class testfile : MonoBehaviour {

	public static int amountForVideo;

	private const string AppId = "YOUR_ADCOLONY_APP_ID";
	private const string VideoZoneId = "YOUR_ADCOLONY_V4VC_ZONE_ID";

	void Start ()
	{
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure ("1.0", AppId, VideoZoneId);
	}

	void OnV4VCResult(bool success, string name, int amount)
	{
		if(success)
		{
			amountForVideo = amount;
		}
	}

	void onVideoAddCall()
	{
		AdColony.ShowV4VC (false, VideoZoneId);
	}
}
