// Stand-in for Unity's static services: application, time, input, screen, prefs, random, log and GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine;

public static class Application {
	public static RuntimePlatform platform = RuntimePlatform.Android;
	public static int loadedLevel;

	public static bool isLoadingLevel
	{
		get { return Engine.pending >= 0; }
	}

	public static void LoadLevel (int index)
	{
		Engine.pending = index;
	}

	public static void LoadLevel (string name)
	{
		// An unknown scene name gives -1, so nothing loads and no error is logged, unlike Unity,
		// which logs one.
		Engine.pending = Array.IndexOf (Engine.scenes, name);
	}

	public static void Quit ()
	{
		foreach (MonoBehaviour script in Engine.Scripts ())
		{
			Engine.Send (script, "OnApplicationQuit");
		}
		Engine.quit = true;
	}

	public static void CaptureScreenshot (string filename)
	{
		// Writes the same fixed image bytes every time, unlike Unity, which captures the rendered
		// frame.
		File.WriteAllBytes (filename, Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
	}
}

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
}

public static class Input {
	public static Vector3 mousePosition;
	public static bool held;
	public static bool escape;
	internal static bool lastHeld;
	internal static bool lastEscape;

	public static bool GetMouseButton (int button)
	{
		return held;
	}

	public static bool GetMouseButtonUp (int button)
	{
		return lastHeld && !held;
	}

	public static bool GetKeyDown (KeyCode key)
	{
		// Ignores the key and reports only Escape.
		return escape && !lastEscape;
	}

	public static bool GetKeyUp (KeyCode key)
	{
		return lastEscape && !escape;
	}
}

public static class Screen {
	public static int width;
	public static int height;
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory for the run, unlike Unity, which persists them.
	/// </summary>
	static Dictionary<string, int> values = new Dictionary<string, int> ();

	public static int GetInt (string key)
	{
		return values.GetValueOrDefault (key);
	}

	public static void SetInt (string key, int value)
	{
		values[key] = value;
	}
}

public static class Random {
	/// <summary>
	/// Fixed seed 0, so every run draws the same sequence.
	/// </summary>
	static System.Random generator = new System.Random (0);

	public static int Range (int min, int max)
	{
		return generator.Next (min, max);
	}

	public static float Range (float min, float max)
	{
		return min + (float)generator.NextDouble () * (max - min);
	}
}

public static class Debug {
	public static void Log (object message)
	{
		Console.WriteLine (message);
	}
}

public static class GUI {
	public static Color color = new Color { a = 1 };

	public static bool Button (Rect position, string text)
	{
		Engine.gui.Add ("button \"" + text + "\" " + position);
		float x = Input.mousePosition.x;
		float y = Screen.height - Input.mousePosition.y;
		return Input.held && !Input.lastHeld && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
	}

	public static void DrawTexture (Rect position, Texture image)
	{
		Engine.gui.Add ("texture " + position + " alpha " + color.a.ToString ("0.##", CultureInfo.InvariantCulture));
	}

	public static void DrawTextureWithTexCoords (Rect position, Texture image, Rect texCoords)
	{
		Engine.gui.Add ("texture " + position + " coords " + texCoords);
	}
}
