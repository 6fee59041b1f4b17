// Stand-in for the Unity player: the scenes, objects and frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static string[] scenes;
	public static Action<int> build;
	public static List<GameObject> objects = new List<GameObject> ();
	public static List<string> gui = new List<string> ();
	public static bool quit;
	internal static int pending = -1;
	internal static List<GameObject> destroying = new List<GameObject> ();
	static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

	public static void Start ()
	{
		foreach (GameObject obj in objects)
		{
			obj.kept = false;
		}
		touching.Clear ();
		quit = Input.held = Input.lastHeld = Input.escape = Input.lastEscape = false;
		Time.timeScale = 1;
		Load (0);
	}

	public static GameObject Prefab (string name)
	{
		GameObject prefab = new GameObject (name);
		objects.Remove (prefab);
		return prefab;
	}

	public static void Frame (float seconds)
	{
		Time.deltaTime = seconds * Time.timeScale;
		gui.Clear ();
		List<MonoBehaviour> scripts = Scripts ();
		foreach (MonoBehaviour script in scripts)
		{
			if (!script.started)
			{
				script.started = true;
				Send (script, "Start");
			}
		}
		foreach (MonoBehaviour script in scripts)
		{
			if (script.gameObject.activeInHierarchy)
			{
				Send (script, "Update");
			}
		}
		Collide ();
		foreach (MonoBehaviour script in Scripts ())
		{
			Send (script, "OnGUI");
		}
		foreach (GameObject obj in destroying)
		{
			obj.destroyed = true;
			objects.Remove (obj);
		}
		destroying.Clear ();
		Input.lastHeld = Input.held;
		Input.lastEscape = Input.escape;
		if (pending >= 0)
		{
			Load (pending);
		}
	}

	static void Load (int level)
	{
		pending = -1;
		foreach (GameObject obj in objects.ToArray ())
		{
			if (!obj.kept)
			{
				obj.destroyed = true;
				objects.Remove (obj);
			}
		}
		Application.loadedLevel = level;
		build (level);
	}

	static void Collide ()
	{
		List<Collider2D> colliders = objects.Where (obj => obj.activeInHierarchy).Select (obj => obj.GetComponent<Collider2D> ()).Where (collider => collider != null).ToList ();
		for (int i = 0; i < colliders.Count; i++)
		{
			for (int j = i + 1; j < colliders.Count; j++)
			{
				Collider2D a = colliders[i];
				Collider2D b = colliders[j];
				float x = a.transform.position.x - b.transform.position.x;
				float y = a.transform.position.y - b.transform.position.y;
				// This stub sends OnTriggerEnter2D to both objects whenever two circles overlap.
				// Unity sends it only when a collider is a trigger and a Rigidbody2D is involved.
				// OnTriggerExit2D is never sent here.
				if (x * x + y * y >= (a.radius + b.radius) * (a.radius + b.radius))
				{
					touching.Remove ((a, b));
				}
				else if (touching.Add ((a, b)))
				{
					a.gameObject.Send ("OnTriggerEnter2D", b);
					b.gameObject.Send ("OnTriggerEnter2D", a);
				}
			}
		}
	}

	internal static List<MonoBehaviour> Scripts ()
	{
		List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		foreach (GameObject obj in objects)
		{
			if (obj.activeInHierarchy)
			{
				scripts.AddRange (obj.components.OfType<MonoBehaviour> ());
			}
		}
		return scripts;
	}

	internal static void Send (MonoBehaviour script, string message, params object[] args)
	{
		MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try
		{
			if (method != null)
			{
				method.Invoke (script, args);
			}
		}
		catch (TargetInvocationException e)
		{
			Debug.Log (e.InnerException);
		}
	}
}
