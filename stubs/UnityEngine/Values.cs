// Stand-in for Unity's value types, enums and attributes.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector3 {
	public float x;
	public float y;
	public float z;

	public Vector3 (float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 up
	{
		get { return new Vector3 (0, 1, 0); }
	}

	public static Vector3 operator + (Vector3 a, Vector3 b)
	{
		return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator * (Vector3 a, float d)
	{
		return new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public override string ToString ()
	{
		return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Quaternion {
}

public struct Rect {
	public float x;
	public float y;
	public float width;
	public float height;

	public Rect (float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public override string ToString ()
	{
		return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height);
	}
}

/// <summary>
/// Holds only alpha here; Unity's Color also has r, g and b.
/// </summary>
public struct Color {
	public float a;
}

public struct RaycastHit {
}

public enum Space {
	Self
}

public enum KeyCode {
	Escape
}

public enum RuntimePlatform {
	Android
}

public class SerializeField : Attribute {
}
