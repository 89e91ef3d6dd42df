/*
 * The scenes and assets, built by code: the objects the scripts find by name or hold in public
 * fields, with the components they use. Assets are blank placeholders carrying what the scripts use.
 */
using System;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Build runs inside Engine.LoadScene, which kills the old scene first and only afterwards runs
	/// Awake and then OnEnable on everything built here, so a scene method can set a component's
	/// fields after adding it.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Scripts look objects up by these exact names, so renaming one here breaks the lookup
		/// unless the script changes too.
		/// </summary>
		static GameObject Make(string name, GameObject parent = null)
		{
			GameObject go = new GameObject(name);
			// The parent is set through the transform, because Host.Show and Engine.Tree walk
			// transform children to find nested objects.
			if (parent != null) go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>
		/// Returns the UILabel rather than its object, so callers that need the GameObject take
		/// .gameObject, as MenuScreen does for CoinText.
		/// </summary>
		static UILabel Label(string name, GameObject parent = null) { return Make(name, parent).AddComponent<UILabel>(); }

		static Sprite Sprite(string name) { return new Sprite { name = name }; }

		static GameObject Prefab(string path)
		{
			// The object is named after the last path segment: "RunPrefabs/Character/WithMagnet"
			// gives "WithMagnet", and "WFX_Effect", which has no '/', gives LastIndexOf -1 + 1 = 0
			// and so the whole path.
			GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			// Resources.Add hands a GameObject to Engine.MakeAsset, which marks it as an asset and
			// drops it from the scene list that Active and Show walk.
			Resources.Add(path, go);
			return go;
		}

		/// <summary>Registers the assets that LoadResources and ScoreUI load.</summary>
		public static void AddAssets()
		{
			foreach (string path in new[] { "I-Tile", "I-Tile_Broken", "I-Tile_HalfBroken", "I-Tile.Obst.Crates", "I-Tile.Obst.Column", "L-Tile",
				"I-Tile Half Broken_Box", "Bridge_I-Tile", "Bridge_I-Tile_HalfBroken", "Bridge.I-Tile.Obst.Crates", "Bridge.I-Tile.Obst.Root",
				"Bridge_L-Tile", "Bridge.I-Tile.Obst.Wires", "Bridge_I-Tile_HalfBroken_Cra", "Bridge2Stone", "Deco.Column", "Deco.Archway" })
				Prefab("RunPrefabs/" + path);
			Prefab("magnet/Magnet");
			Prefab("Shield/Shield");
			// Each of the three character prefabs gets an Animator, and only WithMagnet gets the
			// ShieldEffectSubtleGold child.
			GameObject player = Prefab("RunPrefabs/Character/WithMagnet");
			player.AddComponent<Animator>();
			Make("ShieldEffectSubtleGold", player);
			Prefab("RunPrefabs/Character/WithoutMagnet").AddComponent<Animator>();
			Prefab("RunPrefabs/Character/U_Character_REF 1").AddComponent<Animator>();
			// The coin gets a Renderer, whose material getter gives each renderer its own
			// Material.
			GameObject coin = Prefab("RunPrefabs/coin_d");
			coin.AddComponent<Renderer>();
			coin.AddComponent<CoinRotation>();
			foreach (string path in new[] { "RunPrefabs/I-Tile Broken With Roller", "RunPrefabs/Bridge_I-Tile Obst.Roller" })
			{
				GameObject roller = Prefab(path);
				roller.AddComponent<Rotate_Roller>();
				Make("Roller", roller);
			}
			GameObject fire = Prefab("RunPrefabs/Bridge_I-Tile Fire");
			fire.AddComponent<FirePosition>();
			Make("Fire", fire).AddComponent<ParticleAnimator>();
			// Prefab runs first, so "Gap" becomes a child of Bridge_I-Tile_Broken and
			// Rotate_Bridge_Gap sits on that child, not on the prefab.
			Make("Gap", Prefab("RunPrefabs/Bridge_I-Tile_Broken")).AddComponent<Rotate_Bridge_Gap>();
			// Textures and clips are not GameObjects, so Add only stores them under their paths.
			foreach (string name in new[] { "coin_blue", "coin_red", "coin_yellow" }) Resources.Add("Coin_Texture/" + name, new Texture { name = name });
			foreach (string name in new[] { "CoinsSound", "Fall", "Jump" }) Resources.Add(name, new AudioClip { name = name });

			// A single row template: a UISprite root with six sprite children and four label
			// children.
			GameObject strip = Prefab("Prefabs/SetOfOne");
			strip.AddComponent<UISprite>();
			foreach (string name in new[] { "Icon", "Star_1", "Star_2", "Star_3", "Star_4", "Star_5" }) Make(name, strip).AddComponent<UISprite>();
			foreach (string name in new[] { "Name", "Number", "Score", "Country" }) Label(name, strip);
		}

		/// <summary>Builds the named scene; Engine runs the Awakes after.</summary>
		public static void Build(string scene)
		{
			// Written to standard output, so each load, including one deferred through
			// Application.LoadLevel, shows up in the session's output.
			Console.WriteLine("scene " + scene);
			switch (scene)
			{
				case "MenuScreen": MenuScreen(); break;
				case "FreeRun": FreeRun(); break;
				case "GameOver": GameOver(); break;
				case "ScoreBoard": ScoreBoard(); break;
				case "WFX_Demo": Demo(); break;
				// An unknown name builds nothing, yet LoadScene has already killed the old objects
				// and still sets loadedLevelName, so the game is left with an empty scene.
				default: Console.Error.WriteLine("no scene " + scene); break;
			}
		}

		static void MenuScreen()
		{
			GameObject main = Make("MainMenu");
			FreeRunMainMenu menu = main.AddComponent<FreeRunMainMenu>();
			main.AddComponent<AudioSource>();
			menu.Coin_Text = Label("CoinText").gameObject;
			menu.SoundOnImage = Sprite("sound_on");
			menu.SoundOffImage = Sprite("sound_off");
			// The button starts out showing the same Sprite instance that menu.SoundOnImage holds.
			Make("SoundButton").AddComponent<UI2DSprite>().sprite2D = menu.SoundOnImage;
			GameObject play = Make("PlayButton", Make("Panel_MenuScreen"));
			// The Collider is what lets the host's mouse command reach this button with
			// OnMouseDown.
			play.AddComponent<Collider>();
			play.AddComponent<UI2DSprite>();
			UI2DImageButton button = play.AddComponent<UI2DImageButton>();
			button.normalSprite = Sprite("play_normal");
			button.hoverSprite = Sprite("play_hover");
			button.pressedSprite = Sprite("play_pressed");
			button.disabledSprite = Sprite("play_disabled");
			// These panels are empty objects that exist only to be found by name.
			Make("Panel_ExitScreen");
			Make("Panel_AboutScreen");
			Make("Panel_HelpScreen");
			Make("Rays").AddComponent<RaysRotation>();
			GameObject character = Make("Character");
			character.AddComponent<Animator>();
			character.AddComponent<HomePageCharAnimation>();
		}

		static void FreeRun()
		{
			FreeRunPlay run = Make("FreeRunning").AddComponent<FreeRunPlay>();
			GameObject root = Make("UI Root");
			GamePlayHUDScript hud = root.AddComponent<GamePlayHUDScript>();
			GameObject distance = Make("DistanceShow", root);
			distance.AddComponent<TweenPosition>();
			// The root stays at the origin, so DistanceShow begins 320 units up in world space
			// too.
			distance.transform.localPosition = new Vector3(0f, 320f, 0f);
			Label("DistanceLabel", distance);
			Label("CoinLabel", Make("CoinsShow", root));
			Label("DistanceLabel2", Make("DistanceShow2", root));
			Label("TutorialText", root);
			Make("MagnetPowerBar", root).AddComponent<UISlider>();
			foreach (string name in new[] { "SwipeUp", "SwipeDown", "SwipeLeft", "SwipeRight", "Tilt" }) Make(name, root);
			hud.PauseOnImage = Sprite("pause_on");
			hud.PauseOffImage = Sprite("pause_off");
			Make("PauseButton", root).AddComponent<UI2DSprite>().sprite2D = hud.PauseOnImage;
			Make("MainMenuButton", root);
			hud.Counting_Image = Make("Counting", root);
			hud.Counting_Image.AddComponent<UI2DSprite>();
			hud.one = Sprite("one");
			hud.two = Sprite("two");
			hud.three = Sprite("three");
			hud.Go = Sprite("Go");
			GameObject prompt = Make("Panel_WatchVideo", root);
			GameObject watch = Make("WatchVideoButton", prompt);
			run.cointext = Label("PriceLabel", prompt).gameObject;
			// Both the prompt and the AdColony object get an AdCoVideoAdCalling that holds the
			// same button, so a send command reaches two of them.
			prompt.AddComponent<AdCoVideoAdCalling>().AdCoButton = watch;
			GameObject ad = Make("AdColony");
			ad.AddComponent<testfile>();
			ad.AddComponent<AdCoVideoAdCalling>().AdCoButton = watch;
			// Camera.main returns the first active Camera, and this scene has only this one.
			GameObject camera = Make("Main Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<SmoothFollow>();
		}

		static void GameOver()
		{
			GameObject over = Make("GameOver");
			over.AddComponent<SubmitScoreUI>();
			over.AddComponent<GameOverScript>();
			Make("Panel_GameOverScreen");
			Make("Panel_SubmitBoard");
			Make("HighScore");
			Label("CoinsLabel");
			Label("DistanceLabel");
			Label("ScoreLabel");
		}

		static void ScoreBoard()
		{
			ScoreUI board = Make("ScoreBoard").AddComponent<ScoreUI>();
			foreach (string name in new[] { "MyWorldRanking", "Top10Players", "TodaySprite", "WeekSprite", "MonthSprite" }) Make(name).AddComponent<UISprite>();
			Label("NoticeBoardText");
			// The ScrollView is a child of "Score View".
			board.ScrollView = Make("ScrollView", Make("Score View"));
		}

		static void Demo()
		{
			GameObject effect = Prefab("WFX_Effect");
			effect.AddComponent<ParticleSystem>();
			effect.AddComponent<WFX_AutoDestructShuriken>();
			effect.AddComponent<WFX_Demo_RandomDir>();
			// 3 seconds.
			effect.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 3f;
			GameObject flash = Make("Flash", effect);
			flash.AddComponent<Light>();
			flash.AddComponent<WFX_LightFlicker>();
			GameObject billboard = Make("Billboard", effect);
			// A unit quad from -0.5 to 0.5; the Mesh setter stores a copy of the array.
			billboard.AddComponent<ParticleSystemRenderer>().mesh = new Mesh { name = "Quad", vertices = new[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) } };
			billboard.AddComponent<WFX_ParticleMeshBillboard>();
			WFX_Demo demo = Make("Demo").AddComponent<WFX_Demo>();
			demo.effect = effect;
			GameObject wall = Make("Wall");
			// With the collider's unit cube scaled 10x6x1, the wall spans x -5..5, y -3..3 and z
			// 9.5..10.5. A ray from the camera at the origin through screen point (400,240) runs
			// along +z if rotation is identity, and it hits the face z = 9.5 at distance 9.5 with
			// normal (0,0,-1).
			wall.transform.position = new Vector3(0f, 0f, 10f);
			wall.transform.localScale = new Vector3(10f, 6f, 1f);
			wall.AddComponent<Collider>();
			wall.AddComponent<WFX_Demo_Wall>().demo = demo;
			Make("Main Camera").AddComponent<Camera>();
		}
	}
}
