/*
 * Drives the game's scripts from console commands, with no screen. Main sets up the engine with
 * Start, then reads lines until input ends or the engine quits. Each line goes through Run, and
 * Show prints the resulting scene. Run turns a command into input-state changes and calls to
 * Frame, which advances the engine by one 1/30 s step. Whenever the engine loads a level it calls
 * Build, which creates that scene's objects and sets the script fields directly, using the Common,
 * Panel, Label and Gold helpers. If input ends without a quit, Application.Quit still sends
 * OnApplicationQuit to the scripts.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			Run (line);
			Show ();
		}
		if (!Engine.quit)
		{
			Application.Quit ();
		}
	}

	public static void Start ()
	{
		Screen.width = 480;
		Screen.height = 800;
		// The order is the scene index: LoadLevel(string) maps names to these positions, Build
		// switches on them and Show prints the name at loadedLevel.
		Engine.scenes = new string[] { "Start", "Game", "GameOver", "jiangluo" };
		Engine.build = Build;
		Engine.Start ();
	}

	public static void Run (string line)
	{
		string[] word = line.Split (' ');
		switch (word[0])
		{
		case "wait":
			// Seconds become whole frames at 30 per second, e.g. "wait 2" gives round(60) = 60
			// frames and "wait 0.01" gives round(0.3) = 0 frames; the loop also stops as soon as a
			// script quits.
			for (int frame = (int)Math.Round (float.Parse (word[1], CultureInfo.InvariantCulture) * 30); frame > 0 && !Engine.quit; frame--)
			{
				Frame ();
			}
			break;
		case "press":
		case "tap":
			// Held with lastHeld still false for one frame is when GUI.Button reports a press;
			// "tap" then falls through to release, so the button is down for exactly one frame.
			Input.held = true;
			// Screen pixels with y counted upward; GUI.Button flips y against Screen.height (800)
			// before hit-testing.
			Input.mousePosition = new Vector3 (float.Parse (word[1], CultureInfo.InvariantCulture), float.Parse (word[2], CultureInfo.InvariantCulture), 0);
			Frame ();
			if (word[0] == "tap")
			{
				goto case "release";
			}
			break;
		case "release":
			Input.held = false;
			Frame ();
			break;
		case "key":
			// Escape is down for one frame and up for the next, so GetKeyDown fires on the first
			// frame and GetKeyUp on the second.
			Input.escape = true;
			Frame ();
			Input.escape = false;
			Frame ();
			break;
		case "click":
			// The argument has the form Type.Method; the type is looked up in the assembly that
			// holds StartButton, and the named public method is invoked with no arguments, with
			// one frame before and one after.
			string[] name = word[1].Split ('.');
			Frame ();
			UnityEngine.Object script = UnityEngine.Object.FindObjectOfType (typeof (StartButton).Assembly.GetType (name[0]));
			script.GetType ().GetMethod (name[1]).Invoke (script, null);
			Frame ();
			break;
		case "load":
			int level;
			// Either an index or a scene name; LoadLevel only sets a pending level, which the
			// following Frame loads at its end.
			if (int.TryParse (word[1], out level))
			{
				Application.LoadLevel (level);
			}
			else
			{
				Application.LoadLevel (word[1]);
			}
			Frame ();
			break;
		}
	}

	static void Frame ()
	{
		Engine.Frame (1 / 30f);
	}

	static void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevel + " " + Engine.scenes[Application.loadedLevel] + ", timeScale " + Time.timeScale);
		foreach (GameObject obj in Engine.objects)
		{
			// Only active objects are listed, with their text and whether their audio is playing
			// or stopped.
			if (obj.activeInHierarchy)
			{
				Text text = obj.GetComponent<Text> ();
				Console.WriteLine ("  " + obj.name + " " + obj.transform.position + (text != null ? " \"" + text.text + "\"" : "") + (obj.audio != null ? obj.audio.isPlaying ? " playing" : " stopped" : ""));
			}
		}
		// Engine.gui holds only what OnGUI drew during the last frame, because Frame clears it
		// first.
		foreach (string drawn in Engine.gui)
		{
			Console.WriteLine ("  gui " + drawn);
		}
	}

	/// <summary>
	/// Engine.Load has already removed every object not marked kept, so each call rebuilds the
	/// scene from nothing.
	/// </summary>
	static void Build (int level)
	{
		switch (level)
		{
		case 0:
			new GameObject ("PlatformConnectManager").AddComponent<PlatformConnectManager> ();
			StartButton start = new GameObject ("StartButton").AddComponent<StartButton> ();
			start.shopPanl = Panel ("shopPanl");
			start.isshopPanl = Panel ("isshopPanl");
			start.isshopPanltext = Label ("isshopPanltext", start.isshopPanl);
			Music music = new GameObject ("Music").AddComponent<Music> ();
			music.PlayMusicButton = new GameObject ("PlayMusicButton");
			music.OffMusicButton = new GameObject ("OffMusicButton");
			Common ();
			new GameObject ("TwoChange").AddComponent<TwoChange> ();
			break;
		case 1:
			new GameObject ("Main Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
			GameObject hero = new GameObject ("Hero");
			hero.transform.position = new Vector3 (0, -4, 0);
			hero.AddComponent<HeroTouchMove> ();
			hero.AddComponent<HeroCollider> ();
			hero.AddComponent<Collider2D> ();
			// Engine.Prefab removes each gold object from Engine.objects, so these four never
			// update or collide themselves; the array order is goldone, goldtwo, goldthree, bomb.
			new GameObject ("ProduceHero").AddComponent<ProduceHero> ().hero = new GameObject[] { Gold ("goldone"), Gold ("goldtwo"), Gold ("goldthree"), Gold ("bomb") };
			ChangeScore score = new GameObject ("ChangeScore").AddComponent<ChangeScore> ();
			score.ScoreText = Label ("ScoreText", null);
			score.TextOne = Label ("TextOne", null);
			score.TextTwo = Label ("TextTwo", null);
			score.TextThree = Label ("TextThree", null);
			score.TextLive = Label ("TextLive", null);
			score.TextShoplives = Label ("TextShoplives", null);
			ShopButton shop = new GameObject ("ShopButton").AddComponent<ShopButton> ();
			shop.shopPanl = Panel ("shopPanl");
			shop.isshopPanl = Panel ("isshopPanl");
			shop.isshopPanltext = Label ("isshopPanltext", shop.isshopPanl);
			Common ();
			new GameObject ("ChangeLevelEffect").AddComponent<ChangeLevelEffect> ();
			break;
		case 2:
			new GameObject ("GameButton").AddComponent<GameButton> ();
			break;
		case 3:
			GameObject[] golds = { new GameObject ("gold1"), new GameObject ("gold2"), new GameObject ("gold3") };
			for (int i = 0; i < 3; i++)
			{
				// x = i * 1.5 - 1.5 spreads the three across -1.5, 0 and 1.5 at height 3.
				golds[i].transform.position = new Vector3 (i * 1.5f - 1.5f, 3, 0);
			}
			new GameObject ("jiangluo").AddComponent<jiangluo> ().golds = golds;
			break;
		}
	}

	static void Common ()
	{
		// Also a prefab outside Engine.objects, so its Shengyin script does not run until the
		// object is copied into the scene.
		GameObject sound = Engine.Prefab ("Sound");
		sound.tag = "sound";
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<Shengyin> ();
		new GameObject ("Shengyinshengy").AddComponent<Shengyinshengy> ().obje = sound;
		new GameObject ("AreYouSure").AddComponent<AreYouSure> ().YesQuitPanl = Panel ("YesQuitPanl");
	}

	static GameObject Panel (string name)
	{
		GameObject panel = new GameObject (name);
		// Starts inactive, so it runs no scripts and Show omits it until something activates it.
		panel.SetActive (false);
		return panel;
	}

	static Text Label (string name, GameObject panel)
	{
		GameObject label = new GameObject (name);
		// With a null panel, ?. leaves the label at the root.
		label.transform.parent = panel?.transform;
		return label.AddComponent<Text> ();
	}

	static GameObject Gold (string tag)
	{
		GameObject gold = Engine.Prefab (tag);
		// The tag is set to the same string as the name.
		gold.tag = tag;
		gold.AddComponent<Ldown> ();
		gold.AddComponent<Collider2D> ();
		return gold;
	}
}
