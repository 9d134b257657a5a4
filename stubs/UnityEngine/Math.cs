// Stands in for the Unity engine, which is not on these machines: its vectors, colours and maths,
// with only what the game's scripts, the example and the tests call.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Plain value types for vectors, colours, rays and hits, with the few maths helpers and the
	/// shared random generator the scripts call; a Quaternion only accumulates Euler angles.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 one
		{
			get { return new Vector2(1, 1); }
		}

		public static Vector2 operator *(Vector2 v, float f)
		{
			return new Vector2(v.x * f, v.y * f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public override string ToString()
		{
			return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	// Keeps the rotation as Euler angles: nothing here turns a mesh.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Abs(float value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();

		// As in Unity, the upper bound is left out.
		public static int Range(int min, int max)
		{
			return max <= min ? min : sRandom.Next(min, max);
		}
	}
}
