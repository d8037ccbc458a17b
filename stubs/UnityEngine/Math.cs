// Stand-in for the Unity engine: vectors, Mathf, Random, Time and Input.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		/// <summary>
		/// Turns a toward b by the fraction t (0..1) of the angle between them, and moves its length
		/// the same fraction toward b's.
		/// </summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float la = a.magnitude, lb = b.magnitude;
			float length = la + (lb - la) * t;
			if (la < 1e-6f || lb < 1e-6f)
				return a + (b - a) * t;
			Vector3 na = a * (1 / la), nb = b * (1 / lb);
			float dot = Math.Clamp(na.x * nb.x + na.y * nb.y + na.z * nb.z, -1f, 1f);
			Vector3 side = nb - na * dot;
			if (side.magnitude < 1e-6f)
				return (na + (nb - na) * t) * length;
			side = side * (1 / side.magnitude);
			float angle = (float)Math.Acos(dot) * t;
			return (na * (float)Math.Cos(angle) + side * (float)Math.Sin(angle)) * length;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>min..max-1.</summary>
		public static int Range(int min, int max)
		{
			return min < max ? random.Next(min, max) : min;
		}

		/// <summary>A value between min and max, either way round.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.DeltaTime; } }
		public static float time { get { return (float)Engine.Now; } }
	}

	public enum KeyCode
	{
		A, D, S, W, Space
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.KeysDown.Contains(key);
		}
	}
}
