/*
 * The host program: it does the engine's part. It loads a scene by name, runs fixed frames of
 * 1/30 s and reads typed commands, one a line, from standard input until its end or the game exits:
 * wait S, key NAME, send METHOD [ARG], swipe DX DY, tilt X, mouse X Y, show [TEXT].
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Player
{
	public static class Host
	{
		public static int Main(string[] args)
		{
			Start(args.Length > 0 ? args[0] : "MenuScreen");
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
			return 0;
		}

		/// <summary>Registers the assets, loads the scene and runs its first frame.</summary>
		public static void Start(string scene)
		{
			Engine.quit = false;
			Engine.SceneBuilder = Scenes.Build;
			Scenes.AddAssets();
			Engine.LoadScene(scene);
			Engine.Frame();
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>Runs one typed command.</summary>
		public static void Run(string line)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			switch (w[0])
			{
				case "wait":
					for (int i = (int)Math.Round(Number(w[1]) / Engine.fixedStep); i > 0 && !Engine.quit; i--) Engine.Frame();
					break;
				case "key":
					Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
					Engine.Frame();
					break;
				case "send":
					object arg = w.Length < 3 ? null : bool.TryParse(w[2], out bool b) ? b : float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (object)w[2];
					foreach (GameObject go in Engine.Active().ToList()) go.SendMessage(w[1], arg);
					Engine.Frame();
					break;
				case "swipe":
					Input.touches.Add(new Touch { position = new Vector2(400f, 240f), phase = TouchPhase.Began });
					Engine.Frame();
					Input.touches.Add(new Touch { position = new Vector2(400f + Number(w[1]), 240f + Number(w[2])), phase = TouchPhase.Moved });
					Engine.Frame();
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(w[1]), 0f, 0f);
					break;
				case "mouse":
					Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0f);
					foreach (GameObject go in Engine.Active().Where(g => g.GetComponent<Collider>() != null).ToList()) go.SendMessage("OnMouseDown");
					Engine.Frame();
					break;
				case "show":
					Console.Write(Show(w.Length > 1 ? w[1] : null));
					break;
				default:
					Console.WriteLine("unknown command: " + w[0]);
					break;
			}
		}

		/// <summary>The screen as text: each active object (only names containing filter), indented by depth, with its label text or sprite and its position.</summary>
		public static string Show(string filter)
		{
			StringBuilder text = new StringBuilder();
			foreach (GameObject go in Engine.Active().Where(g => g.transform.parent == null)) Show(go, 0, filter, text);
			return text.ToString();
		}

		static void Show(GameObject go, int depth, string filter, StringBuilder text)
		{
			if (filter == null || go.name.Contains(filter))
			{
				text.Append(new string(' ', depth * 2)).Append(go.name);
				if (go.GetComponent<UILabel>() != null) text.Append(" \"").Append(go.GetComponent<UILabel>().text).Append('"');
				if (go.GetComponent<UISprite>() != null) text.Append(" [").Append(go.GetComponent<UISprite>().spriteName).Append(']');
				if (go.GetComponent<UI2DSprite>() != null && go.GetComponent<UI2DSprite>().sprite2D != null) text.Append(" [").Append(go.GetComponent<UI2DSprite>().sprite2D.name).Append(']');
				text.Append(' ').Append(go.transform.position).AppendLine();
			}
			for (int i = 0; i < go.transform.childCount; i++)
				if (go.transform.GetChild(i).gameObject.activeSelf) Show(go.transform.GetChild(i).gameObject, depth + 1, filter, text);
		}
	}
}
