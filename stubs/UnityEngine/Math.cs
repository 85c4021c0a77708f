// Stand-in for UnityEngine's math types: only the members the game's scripts and the stand-ins use.
// Angles are in degrees and the axes are Unity's: y up, z forward, a positive turn about up goes right.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3 (), forward = new Vector3 (0, 0, 1), up = new Vector3 (0, 1, 0), right = new Vector3 (1, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return a + b * -1;
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			Vector3 v = axis * (float)(Math.Sin (half) / axis.magnitude);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		// Faces forward with no roll: a turn about up, then a tilt about right.
		public static Quaternion LookRotation (Vector3 forward)
		{
			// A zero forward vector makes the pitch 0/0, which is NaN, in this stub. Unity logs a
			// message instead and returns the identity rotation.
			double yaw = Math.Atan2 (forward.x, forward.z), pitch = -Math.Asin (forward.y / forward.magnitude);
			return AngleAxis ((float)(yaw * 180 / Math.PI), Vector3.up) * AngleAxis ((float)(pitch * 180 / Math.PI), Vector3.right);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion p = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (p.x, p.y, p.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return string.Format ("(x {0:0.00}, y {1:0.00}, w {2:0.00}, h {3:0.00})", x, y, width, height);
		}
	}

	public struct Bounds
	{
		public Vector3 min, max;

		public Bounds (Vector3 center, Vector3 size)
		{
			min = center - size * 0.5f;
			max = center + size * 0.5f;
		}

		public Vector3 size { get { return max - min; } }

		public void Encapsulate (Vector3 point)
		{
			min = new Vector3 (Math.Min (min.x, point.x), Math.Min (min.y, point.y), Math.Min (min.z, point.z));
			max = new Vector3 (Math.Max (max.x, point.x), Math.Max (max.y, point.y), Math.Max (max.z, point.z));
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			// Math.Clamp throws when min is greater than max. Unity's Mathf.Clamp does not throw
			// in that case.
			return Math.Clamp (value, min, max);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}
}
