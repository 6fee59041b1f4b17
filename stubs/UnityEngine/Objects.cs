// Stand-in for Unity's objects: game objects, their components and the scripts' base classes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Imitates Unity's objects: each new game object joins Engine.objects with its Transform as first
/// component, and Send passes messages to its scripts. Instantiate here copies only this object's
/// own components, shallowly, and skips the Transform; Unity also copies the children.
/// </summary>
public class Object {
	public string name;
	internal bool destroyed;

	static bool Gone (Object obj)
	{
		return ReferenceEquals (obj, null) || obj.destroyed || obj is Component component && component.gameObject.destroyed;
	}

	public static bool operator == (Object a, Object b)
	{
		return ReferenceEquals (a, b) || Gone (a) && Gone (b);
	}

	public static bool operator != (Object a, Object b)
	{
		return !(a == b);
	}

	public static GameObject Instantiate (GameObject original)
	{
		return Instantiate (original, original.transform.position, original.transform.rotation);
	}

	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new GameObject (original.name + "(Clone)");
		copy.tag = original.tag;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (Component component in original.components.Skip (1))
		{
			Component clone = (Component)component.MemberwiseClone ();
			clone.gameObject = copy;
			copy.components.Add (clone);
		}
		foreach (Component component in copy.components)
		{
			component.Wake ();
		}
		return copy;
	}

	public static void Destroy (GameObject obj)
	{
		Engine.destroying.Add (obj);
	}

	public static void DontDestroyOnLoad (GameObject target)
	{
		target.kept = true;
	}

	public static Object FindObjectOfType (Type type)
	{
		return Engine.objects.Where (obj => obj.activeInHierarchy).SelectMany (obj => obj.components).FirstOrDefault (type.IsInstanceOfType);
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component> ();
	internal bool active = true;
	internal bool kept;

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}

	public AudioSource audio
	{
		get { return GetComponent<AudioSource> (); }
	}

	public bool activeInHierarchy
	{
		get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public T AddComponent<T> () where T : Component, new()
	{
		T component = new T ();
		component.gameObject = this;
		components.Add (component);
		if (Engine.objects.Contains (this))
		{
			component.Wake ();
		}
		return component;
	}

	public T GetComponent<T> () where T : Component
	{
		return components.OfType<T> ().FirstOrDefault ();
	}

	public void SetActive (bool value)
	{
		active = value;
	}

	public static GameObject FindGameObjectWithTag (string tag)
	{
		return Engine.objects.Find (obj => obj.tag == tag && obj.activeInHierarchy);
	}

	internal void Send (string message, params object[] args)
	{
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ())
		{
			Engine.Send (script, message, args);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;

	public Transform transform
	{
		get { return gameObject.transform; }
	}

	internal virtual void Wake ()
	{
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
	public Transform parent;

	/// <summary>
	/// relativeTo is ignored here, while Unity with Space.Self first rotates the translation by the
	/// object's rotation.
	/// </summary>
	public void Translate (Vector3 translation, Space relativeTo = Space.Self)
	{
		position += translation;
	}
}

public class Behaviour : Component {
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	internal override void Wake ()
	{
		Engine.Send (this, "Awake");
	}
}

public class Collider2D : Behaviour {
	public float radius = 0.5f;
}

public class AudioSource : Behaviour {
	public bool isPlaying { get; private set; }

	internal override void Wake ()
	{
		isPlaying = true;
	}

	public void Play ()
	{
		isPlaying = true;
	}

	public void Stop ()
	{
		isPlaying = false;
	}
}

public class Camera : Behaviour {
	public float orthographicSize = 5;

	public static Camera main
	{
		get { return FindObjectOfType (typeof (Camera)) as Camera; }
	}

	public Vector3 WorldToScreenPoint (Vector3 position)
	{
		float scale = Screen.height / (2 * orthographicSize);
		Vector3 eye = transform.position;
		return new Vector3 ((position.x - eye.x) * scale + Screen.width / 2f, (position.y - eye.y) * scale + Screen.height / 2f, position.z - eye.z);
	}

	public Vector3 ScreenToWorldPoint (Vector3 position)
	{
		float scale = Screen.height / (2 * orthographicSize);
		Vector3 eye = transform.position;
		return new Vector3 ((position.x - Screen.width / 2f) / scale + eye.x, (position.y - Screen.height / 2f) / scale + eye.y, position.z + eye.z);
	}
}

public class Texture : Object {
}

public class Texture2D : Texture {
	public byte[] bytes;

	public Texture2D (int width, int height)
	{
	}

	/// <summary>
	/// Unity decodes the image and returns false on bad data; this stub keeps the bytes and returns
	/// true.
	/// </summary>
	public bool LoadImage (byte[] data)
	{
		bytes = data;
		return true;
	}
}
