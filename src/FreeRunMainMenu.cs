/*
 * Drives the main menu screen: on start it reads the saved coin total and sound setting from
 * PlayerPrefs, finds the four panels by name and leaves only the menu panel visible. Button
 * handlers then swap which single panel is active, start the run scene, flip the stored sound
 * flag, or call into the Android host activity to share, sign in, show leaderboards, exit, and
 * hide ads or the plus-one button. Each frame, Update watches a static menu flag on
 * gamelogic_engine and maps the Escape key onto the back handler of whichever panel is open. Start
 * must run before any handler, since the panel and button references are only filled there.
 */
using UnityEngine;

public class FreeRunMainMenu : MonoBehaviour 
{
	GameObject SoundButton;
	/// <summary>
	/// Found by name in Start; the handlers keep exactly one of these four active at a time.
	/// </summary>
	GameObject Panel_Menu, Panel_Exit, Panel_About,Panel_Help;								
	public GameObject Coin_Text;							// Coin Image Text
	public Sprite SoundOnImage, SoundOffImage;				// Sound images On Off
	/// <summary>
	/// Last sign-in state returned by the host, refreshed on every score button press.
	/// </summary>
	bool is_login;
	
	/// <summary>
	/// Mirror of the TotalCoin pref, used only to fill the coin label in Start.
	/// </summary>
	int Coin;
	public static int StartCellsStraight = 0;				// Track Start Point
	public static int TotalMagnets, TotalShields;			// check if u have magnet or shield
	bool counter = false;
	void Start ()
	{
		// Power-up counts are static and so outlive the scene; they are zeroed each time the menu
		// starts.
		TotalMagnets = 0;
		TotalShields = 0;
		// Every host call looks up the static ctx object on the activity class; the using blocks
		// release both Java references right after the call.
		using(AndroidJavaClass jc1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo1 = jc1.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo1.Call("hideplusOneButton", false);
			}
		}

		using(AndroidJavaClass jc2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo2 = jc2.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo2.Call ("hideAds", true);
			}
		}
				
		// First launch stores zero so later reads find the key; otherwise the saved total is
		// shown.
		if(!PlayerPrefs.HasKey("TotalCoin"))		// Store Coin on Prefs 
		{
			Coin = 0;
			PlayerPrefs.SetInt ("TotalCoin",Coin);
		}
		else
		{
			Coin = PlayerPrefs.GetInt ("TotalCoin");
		}
		Coin_Text.GetComponent<UILabel>().text = "" + Coin;
		// Time scale persists across scene loads, so it is reset to normal speed here.
		Time.timeScale = 1;
		
		SoundButton = GameObject.Find("SoundButton");					// Sound Button on Prefs
		Panel_Menu = GameObject.Find ("Panel_MenuScreen");
		Panel_Exit = GameObject.Find ("Panel_ExitScreen");
		Panel_About = GameObject.Find ("Panel_AboutScreen");
		Panel_Help = GameObject.Find ("Panel_HelpScreen");
		// GameObject.Find only sees active objects, so these panels are hidden only after all four
		// references are taken.
		NGUITools.SetActive(Panel_Exit, false);
		NGUITools.SetActive(Panel_About, false);
		NGUITools.SetActive(Panel_Help, false);
		// On first launch sound defaults to on (1) and the scene's own sprite and volume are left
		// unchanged; later launches apply the saved 1 or 0.
		if(!PlayerPrefs.HasKey("SoundButton"))
		{
			PlayerPrefs.SetInt("SoundButton", 1);
		}
		else
		{
			if(PlayerPrefs.GetInt("SoundButton") == 1)
			{
				SoundButton.GetComponent<UI2DSprite>().sprite2D = SoundOnImage;
				audio.volume = 1f;
			}
			else
			{
				SoundButton.GetComponent<UI2DSprite>().sprite2D = SoundOffImage;
				audio.volume = 0f;
			}
		}
	}
	
	void Update ()
	{
			// One-shot static flag: it is cleared before acting, so the menu is restored and ads
			// hidden once per raising rather than every frame.
			if(gamelogic_engine.is_active_menu)
			{
				gamelogic_engine.is_active_menu = false;
				NGUITools.SetActive(Panel_Menu, true);
				NGUITools.SetActive(Panel_Exit, false);
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
				{
					using(AndroidJavaObject jo =jc.GetStatic<AndroidJavaObject> ("ctx"))
					{
						jo.Call ("hideAds", true);
					}
				}
			}

		// Escape acts as back: from the menu it opens the exit prompt, from the prompt it returns
		// to the menu, and About or Help return to the menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(NGUITools.GetActive(Panel_Menu))
			{
				OnExitBackButton();
			}
			else if(NGUITools.GetActive(Panel_Exit))
			{
				OnExitBackButton();
			}
			else if(NGUITools.GetActive(Panel_About))
			{
				OnAboutBackButton();
			}
			else if(NGUITools.GetActive(Panel_Help))
			{
				OnHelpBackButton();
			}
		}
	}
	public void OnPlayButton()									// FreeRun Game Begins
	{
		// Loads the run scene and tells the host to hide its plus-one button.
		Application.LoadLevel ("FreeRun");

		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo.Call ("hideplusOneButton",  true);
			}
		}
					
	}
	
	public void OnMoreButton()									// More games screen
	{
		ButtonClicksound();
	
	}




	public void OnShareButton()										//share option an example
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("ctx"))
			{
				// Hands a fixed share message to the host's ShareOption method.
				jo.Call<string> ("ShareOption", " check it out 'Temple Prince Run' -https://play.google.com/store/apps/details?id=com.example.games.tpr");
			}
		}
		ButtonClicksound();
	}
	
	public void OnSoundButton()									// Sound On/Off
	{
		// Flips the stored flag between 1 and 0 and applies the matching sprite and volume; Start
		// always creates the key, so this branch runs.
		if(PlayerPrefs.HasKey("SoundButton"))
		{
			if(PlayerPrefs.GetInt("SoundButton") == 1)
			{
				PlayerPrefs.SetInt("SoundButton", 0);
				SoundButton.GetComponent<UI2DSprite>().sprite2D = SoundOffImage;
				audio.volume = 0f;
			}
			else
			{
				PlayerPrefs.SetInt("SoundButton", 1);
				SoundButton.GetComponent<UI2DSprite>().sprite2D = SoundOnImage;
				audio.volume = 1f;
			}
		}
	}

	public void OnScoreButton()									// Login To google then Leaderboard happen
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("ctx"))
			{
				// Asks the host whether the player is signed in; if not, the sign-in flow starts
				// instead of the leaderboard.
				is_login=jo.Call<bool> ("isLogin");
			}
		}
		
		
		if(is_login==false)
		{
			using(AndroidJavaClass jc1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using(AndroidJavaObject jo1 = jc1.GetStatic<AndroidJavaObject> ("ctx"))
				{
					jo1.Call ("onSignInButtonClicked");
				}
			}
		}
		else
		{
			using(AndroidJavaClass jc2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using(AndroidJavaObject jo2 = jc2.GetStatic<AndroidJavaObject> ("ctx"))
				{
					jo2.Call ("onShowLeaderboardsRequested");
				}
			}
		}
	}
	
	public void OnHelpButton()									// Help Button
	{
		// Help and About show only their own panel and hide the plus-one button; their back
		// handlers undo both and also hide ads.
		NGUITools.SetActive(Panel_Menu, false);
		NGUITools.SetActive(Panel_Exit, false);
		NGUITools.SetActive(Panel_About, false);
		NGUITools.SetActive(Panel_Help, true);

		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo =jc.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo.Call ("hideplusOneButton",  true);
			}
		}
				
	}
	
	public void OnAboutButton()									// About button
	{
		NGUITools.SetActive(Panel_Menu, false);
		NGUITools.SetActive(Panel_Exit, false);
		NGUITools.SetActive(Panel_About, true);
		NGUITools.SetActive(Panel_Help, false);

		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo =jc.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo.Call ("hideplusOneButton",  true);
			}
		}
	}
	
	public void OnAboutBackButton()								// BACK for About button
	{
		NGUITools.SetActive(Panel_Menu, true);
		NGUITools.SetActive(Panel_Exit, false);
		NGUITools.SetActive(Panel_About, false);
		NGUITools.SetActive(Panel_Help, false);
	
		using(AndroidJavaClass jc1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo1 =jc1.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo1.Call ("hideplusOneButton",  false);
			}
		}
		using(AndroidJavaClass jc2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo2 =jc2.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo2.Call ("hideAds",  true);
			}
		}
	}

	public void OnHelpBackButton()								// BACK for Help button
	{
		NGUITools.SetActive(Panel_Menu, true);
		NGUITools.SetActive(Panel_Exit, false);
		NGUITools.SetActive(Panel_About, false);
		NGUITools.SetActive(Panel_Help, false);
	
		using(AndroidJavaClass jc1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo1 =jc1.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo1.Call ("hideplusOneButton",  false);
			}
		}
		using(AndroidJavaClass jc2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo2 =jc2.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo2.Call ("hideAds",  true);
			}
		}
	}

	public void OnExitBackButton()							// Exit screen Yes or NO
	{
		// Acts as a toggle: an open exit prompt is closed back to the menu with the plus-one
		// button restored, otherwise the prompt opens.
		if(NGUITools.GetActive(Panel_Exit))
		{
			NGUITools.SetActive(Panel_Menu, true);
			NGUITools.SetActive(Panel_Exit, false);
			NGUITools.SetActive(Panel_About, false);
			NGUITools.SetActive(Panel_Help, false);
			// Static prompt flag on gamelogic_engine tracks whether the exit prompt is open.
			gamelogic_engine.is_show_prompt = false;
			using(AndroidJavaClass jc1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using(AndroidJavaObject jo1 =jc1.GetStatic<AndroidJavaObject> ("ctx"))
				{
					jo1.Call ("hideplusOneButton",  false);
				}
			}
			using(AndroidJavaClass jc2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using(AndroidJavaObject jo2 =jc2.GetStatic<AndroidJavaObject> ("ctx"))
				{
					jo2.Call ("hideAds",  true);
				}
			}
		}
		else
		{
			NGUITools.SetActive(Panel_Menu, false);
			NGUITools.SetActive(Panel_Exit, true);
			NGUITools.SetActive(Panel_About, false);
			NGUITools.SetActive(Panel_Help, false);
			gamelogic_engine.is_show_prompt = true;
		}
	}

	
	void OnYesClick()											// Yes selection
	{
		// Asks the host activity to close itself.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("ctx"))
			{
				jo.Call ("exit_Activity");
			}
		}
		
	}
	
	void OnNoClick()											// No selection
	{
	// Returns to the menu from the exit prompt and hides ads.
	NGUITools.SetActive(Panel_Menu, true);
	NGUITools.SetActive(Panel_Exit, false);
	NGUITools.SetActive(Panel_About, false);
	NGUITools.SetActive(Panel_Help, false);
	using(AndroidJavaClass jc2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
	{
		using(AndroidJavaObject jo2 =jc2.GetStatic<AndroidJavaObject> ("ctx"))
		{
			jo2.Call ("hideAds",  true);
		}
	}
	}
	
	
	void RateClick()											// rate button
	{
		
	}
	
	void ButtonClicksound()										// Sound for buttons
	{
	
	}
}
