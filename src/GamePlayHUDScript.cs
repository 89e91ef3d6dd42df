/*
 * Drives the in-run HUD. Start finds its scene objects by name and hides the magnet bar, tutorial
 * hints, countdown image and menu button. Update then copies the static CoinsText and DistanceText
 * into labels every frame and polls FreeRunPlay.isTutorialStart to show one tutorial hint.
 * CountingStart runs a one-two-three-Go countdown and then calls FreeRunPlay.GameStart,
 * DistanceDisplay slides a distance banner in and out, and the pause handlers share
 * FreeRunPlay.isPauseClick and Time.timeScale to freeze and resume play.
 */
using UnityEngine;
using System.Collections;

public class GamePlayHUDScript : MonoBehaviour {

	GameObject DistanceShow;
   GameObject DistanceShow2;
	public static string DistanceText ="0 M";
	public static string CoinsText = "0";
	GameObject DistanceLabel;
	GameObject DistanceLabel2;
	GameObject CoinsShow;
	GameObject CoinsLabel;

	public static int isGameOverCondition;

	public GameObject MagnetPowerBar;

	GameObject SwipeUp;
	GameObject SwipeDown;
	GameObject SwipeLeft;
	GameObject SwipeRight;
	GameObject Tilt_Image;
	GameObject TutorialText;

	[HideInInspector]
	public GameObject PauseButton;
	public Sprite PauseOnImage;
	public Sprite PauseOffImage;

	public GameObject Counting_Image;
	public Sprite one;
	public Sprite two;
	public Sprite three;
	public Sprite Go;

	[HideInInspector]
	public GameObject MainMenuButton;
	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so these two are reset here at the
		// start of each run.
		DistanceText = "0 M";
		isGameOverCondition = 0;
		DistanceShow = GameObject.Find ("DistanceShow");
		DistanceLabel = GameObject.Find ("DistanceLabel");
	
		// The banner's tween stays off until DistanceDisplay enables it, so it does not play on
		// load.
		DistanceShow.GetComponent<TweenPosition> ().enabled = false;

		CoinsShow = GameObject.Find ("CoinsShow");
		CoinsLabel = GameObject.Find ("CoinLabel");
		DistanceShow2 = GameObject.Find ("DistanceShow2");
		DistanceLabel2 = GameObject.Find ("DistanceLabel2");		
		 
		MagnetPowerBar = GameObject.Find ("MagnetPowerBar");
				
		NGUITools.SetActive (MagnetPowerBar, false);
		

		// GameObject.Find only returns active objects, so each of these is looked up before it is
		// hidden below; a later Find by name would return null.
		SwipeUp = GameObject.Find ("SwipeUp");
		SwipeDown = GameObject.Find ("SwipeDown");
		SwipeLeft = GameObject.Find ("SwipeLeft");
		SwipeRight = GameObject.Find ("SwipeRight");
		Tilt_Image = GameObject.Find ("Tilt");
		TutorialText = GameObject.Find ("TutorialText");
		PauseButton = GameObject.Find ("PauseButton");
		MainMenuButton = GameObject.Find ("MainMenuButton");

		NGUITools.SetActive (SwipeUp, false);
		NGUITools.SetActive (SwipeDown, false);
		NGUITools.SetActive (SwipeLeft, false);
		NGUITools.SetActive (SwipeRight, false);	
		Tilt_Image.SetActive (false);
		NGUITools.SetActive (TutorialText, false);
		Counting_Image.SetActive (false);
		NGUITools.SetActive (MainMenuButton, false);

	}
	
	// Update is called once per frame
	void Update () {
		CoinsLabel.GetComponent<UILabel> ().text = CoinsText;
		DistanceLabel2.GetComponent<UILabel>().text = DistanceText;

		TutorialStartCondition ();
	}

	public void CountingStart()
	{
		StartCoroutine ("CountingTimer");
	}

	/// <summary>
	/// Timeline: 0.1 s delay, then one, two, three and Go each show for 1 s, so the run starts
	/// about 4.1 s after CountingStart. WaitForSeconds uses scaled time, so the countdown stalls
	/// while Time.timeScale is 0.
	/// </summary>
	IEnumerator CountingTimer()
	{
		yield return new WaitForSeconds (0.1f);
		Counting_Image.SetActive (true);
		Counting_Image.GetComponent<UI2DSprite> ().sprite2D = one;
		yield return new WaitForSeconds (1f);
		Counting_Image.GetComponent<UI2DSprite> ().sprite2D = two;
		yield return new WaitForSeconds (1f);
		Counting_Image.GetComponent<UI2DSprite> ().sprite2D = three;
		yield return new WaitForSeconds (1f);
		Counting_Image.GetComponent<UI2DSprite> ().sprite2D = Go;
		yield return new WaitForSeconds (1f);

		Counting_Image.SetActive (false);
		// FreeRunning is found by name only at this point, so it must be active when the countdown
		// ends.
		GameObject.Find ("FreeRunning").GetComponent<FreeRunPlay> ().GameStart();
	}

	/// <summary>
	/// Slides the banner from y 320 to y 200 over 0.5 s, sets its text, and schedules DisableAfter
	/// to hide it again.
	/// </summary>
	public void DistanceDisplay()
	{
		DistanceShow.GetComponent<TweenPosition> ().enabled = true;
		DistanceShow.GetComponent<TweenPosition> ().PlayForward ();
		DistanceShow.GetComponent<TweenPosition> ().from.y = 320f;
		DistanceShow.GetComponent<TweenPosition> ().to.y = 200f;
		DistanceShow.GetComponent<TweenPosition> ().duration = 0.5f;

		DistanceLabel.GetComponent<UILabel> ().text = DistanceText;
		StartCoroutine ("DisableAfter");
	}
	/// <summary>
	/// After 2 s on screen the tween plays back; after its 0.5 s the tween is disabled and the
	/// banner snapped to y 320, so the next DistanceDisplay starts from the same place.
	/// </summary>
	IEnumerator DisableAfter()
	{
		yield return new WaitForSeconds (2f);
		DistanceShow.GetComponent<TweenPosition> ().enabled = true;
		DistanceShow.GetComponent<TweenPosition> ().PlayReverse ();
		yield return new WaitForSeconds (0.5f);
		DistanceShow.GetComponent<TweenPosition> ().enabled = false;
		DistanceShow.transform.localPosition = new Vector3 (0f, 320f,0f);
		StopCoroutine("DisableAfter");
	}
	void TutorialStartCondition()
	{
		// The flag is cleared before use so each request shows its hint once rather than on every
		// frame.
		if (FreeRunPlay.isTutorialStart) {
			FreeRunPlay.isTutorialStart = false;
							CheckWhichIsEnabled (FreeRunPlay.TutorialValue);
				}
	}
	void CheckWhichIsEnabled(int tv)
	{
		// 1 is up, 2 down, 3 right, 4 left, 5 tilt; each case shows its one hint with TutorialText
		// and hides the rest, and any other value hides all of them, text included.
		switch (tv) {
						case 1: 
								NGUITools.SetActive (SwipeUp, true);
								NGUITools.SetActive (TutorialText, true);
								NGUITools.SetActive (SwipeDown, false);
								NGUITools.SetActive (SwipeLeft, false);
								NGUITools.SetActive (SwipeRight, false);	
								NGUITools.SetActive (Tilt_Image, false);	
				TutorialText.GetComponent<UILabel> ().text = "Swipe Up";
								break;

						case 2:
								NGUITools.SetActive (SwipeDown, true);
								NGUITools.SetActive (TutorialText, true);
								NGUITools.SetActive (SwipeUp, false);
								NGUITools.SetActive (SwipeLeft, false);
								NGUITools.SetActive (SwipeRight, false);	
								NGUITools.SetActive (Tilt_Image, false);	
				TutorialText.GetComponent<UILabel> ().text = "Swipe Down";
								break;
						case 4:
								NGUITools.SetActive (SwipeLeft, true);	
								NGUITools.SetActive (TutorialText, true);
								NGUITools.SetActive (SwipeDown, false);
								NGUITools.SetActive (SwipeUp, false);
								NGUITools.SetActive (SwipeRight, false);	
								NGUITools.SetActive (Tilt_Image, false);	
				TutorialText.GetComponent<UILabel> ().text = "Swipe Left";
								break;
						case 3:
								NGUITools.SetActive (SwipeRight, true);
								NGUITools.SetActive (TutorialText, true);
								NGUITools.SetActive (SwipeDown, false);
								NGUITools.SetActive (SwipeLeft, false);
								NGUITools.SetActive (SwipeUp, false);
								NGUITools.SetActive (Tilt_Image, false);	
				TutorialText.GetComponent<UILabel> ().text = "Swipe Right";
								break;
						case 5:
								NGUITools.SetActive (SwipeRight, false);
								NGUITools.SetActive (TutorialText, true);
								NGUITools.SetActive (SwipeDown, false);
								NGUITools.SetActive (SwipeLeft, false);
								NGUITools.SetActive (SwipeUp, false);
								NGUITools.SetActive (Tilt_Image, true);	
		TutorialText.GetComponent<UILabel> ().text = "Tilt your Device";
								break;
						default:
								NGUITools.SetActive (SwipeUp, false);
								NGUITools.SetActive (TutorialText, false);
								NGUITools.SetActive (SwipeDown, false);
								NGUITools.SetActive (SwipeLeft, false);
								NGUITools.SetActive (SwipeRight, false);	
								NGUITools.SetActive (Tilt_Image, false);	
								break;
			}
		
	}


	/// <summary>
	/// Toggles pause: a timeScale of 0 stops Time.deltaTime-based motion and WaitForSeconds and
	/// shows the menu button, and a second call restores 1 and hides it.
	/// </summary>
	void OnPauseButton()
	{
		if (FreeRunPlay.isPauseClick == false) {
			FreeRunPlay.isPauseClick = true;
			NGUITools.SetActive(MainMenuButton , true);
			PauseButton.GetComponent<UI2DSprite>().sprite2D = PauseOffImage;
			Time.timeScale = 0f;
		}
		else
		{
			FreeRunPlay.isPauseClick = false;
			NGUITools.SetActive(MainMenuButton , false);
			PauseButton.GetComponent<UI2DSprite>().sprite2D = PauseOnImage;
			Time.timeScale =1f;
		}
	}
	void OnMenuButton()
	{
		Application.LoadLevel ("MenuScreen");
	}
	/// <summary>
	/// Skips when PauseButton is not set. It only pauses, never resumes; resuming goes through
	/// OnPauseButton.
	/// </summary>
	void OnApplicationPause()
	{


		if(PauseButton!=null)
		{
			if(FreeRunPlay.isPauseClick==false){
				
				FreeRunPlay.isPauseClick = true;
				NGUITools.SetActive(MainMenuButton , true);
				PauseButton.GetComponent<UI2DSprite>().sprite2D = PauseOffImage;
				Time.timeScale = 0f;
			}

		}
	}
	/// <summary>
	/// Same one-way pause as OnApplicationPause, run on focus changes.
	/// </summary>
	void OnApplicationFocus()
	{
		if(PauseButton!=null)
		{
			if(FreeRunPlay.isPauseClick==false){
				FreeRunPlay.isPauseClick = true;
				NGUITools.SetActive(MainMenuButton , true);
				PauseButton.GetComponent<UI2DSprite>().sprite2D = PauseOffImage;
				Time.timeScale = 0f;
			}
			
		}
	}
}
