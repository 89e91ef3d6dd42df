/*
 * Shows the rewarded-video button only while AdColony reports a V4VC video ready for the zone,
 * rechecking on start, every frame, after a press and in videoOkyBtn. Update also takes a positive
 * testfile.amountForVideo, resets it and tells FreeRunPlay on "FreeRunning" that the video was
 * watched.
 */
using UnityEngine;

public class AdCoVideoAdCalling : MonoBehaviour {

	public GameObject AdCoButton;

	/// <summary>
	/// Static, so all instances share the last availability result.
	/// </summary>
	public static bool configure;

	private const string VideoZoneId = "YOUR_ADCOLONY_V4VC_ZONE_ID";

	int amountForVideo;
	// Use this for initialization
	void Start () 
	{
		configure = false;
		
		if(AdColony.configured)
		{
			if(AdColony.IsV4VCAvailable(VideoZoneId))
			{
				configure = true;
				ShowButton();
			}
			else
			{
				configure = false;
				HideButton();
			}
		}
		else
		{
			configure = false;
			HideButton();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches recheck alike, so availability is polled every frame while AdColony is
		// configured.
		if(AdColony.configured && !configure)
		{
			if(AdColony.IsV4VCAvailable(VideoZoneId))
			{
				configure = true;
				ShowButton();
			}
			else
			{
				configure = false;
				HideButton();
			}
		}
		else if(AdColony.configured && configure)
		{
			if(AdColony.IsV4VCAvailable(VideoZoneId))
			{
				configure = true;
				ShowButton();
			}
			else
			{
				configure = false;
				HideButton();
			}

		}
		if (testfile.amountForVideo > 0)
		{
						amountForVideo = testfile.amountForVideo;
						// Zeroing first makes VideoWatched run once per reward, not every frame.
						testfile.amountForVideo = 0;
						GameObject.Find ("FreeRunning").GetComponent<FreeRunPlay> ().VideoWatched ();
				}
	}

	public void onVideoAddCalling()
	{
		// Requests the ad only when the zone status is not "undefined", then refreshes the button.
		if (AdColony.StatusForZone (VideoZoneId) != "undefined") {
			GameObject.Find ("AdColony").SendMessage ("onVideoAddCall");
		}

		if (AdColony.configured) {
						if (AdColony.IsV4VCAvailable (VideoZoneId)) {
								configure = true;
			
								ShowButton ();
						} else {
								configure = false;
								HideButton ();
						}
				} else {
						configure = false;
						HideButton ();
				}
	}

	void ShowButton()
	{
		NGUITools.SetActive(AdCoButton, true);
	}

	void HideButton()
	{
		NGUITools.SetActive(AdCoButton, false);
	}

	void videoOkyBtn()
	{
		amountForVideo = 0;
		if(AdColony.configured)
		{
			if(AdColony.IsV4VCAvailable(VideoZoneId))
			{
				configure = true;
				ShowButton();
			}
			else
			{
				configure = false;
				HideButton();
			}
		}
		else
		{
			configure = false;
			HideButton();
		}
	}
}
