// Stand-in for the Unity engine's Vector3 and Quaternion: only the members that the game's scripts and
// the other stand-ins use. Unity's axes: y up, z forward, left-handed.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Clamp (int value, int min, int max) { return Math.Min (Math.Max (value, min), max); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// Unlike Unity, which returns the zero vector when the magnitude is at most 1e-5, this
		/// stub scales any nonzero vector to length 1.
		/// </summary>
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public override string ToString ()
		{
			return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ", " + z.ToString ("F1") + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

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
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion AngleAxis (float radians, float ax, float ay, float az)
		{
			float s = (float)Math.Sin (radians / 2);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (radians / 2));
		}

		// Turns Vector3.forward onto the given direction, keeping y up.
		public static Quaternion LookRotation (Vector3 forward)
		{
			// A zero direction gives identity here without any message, where Unity also logs that
			// the viewing vector is zero.
			Vector3 f = forward.normalized;
			return AngleAxis ((float)Math.Atan2 (f.x, f.z), 0, 1, 0) * AngleAxis (-(float)Math.Asin (f.y), 1, 0, 0);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float dot = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w;
			if (dot < 0) {
				to = new Quaternion (-to.x, -to.y, -to.z, -to.w);
				dot = -dot;
			}
			float angle = 2 * (float)Math.Acos (Math.Min (dot, 1f)) * 180 / (float)Math.PI;
			if (angle <= maxDegreesDelta)
				return to;
			float t = maxDegreesDelta / angle, half = (float)Math.Acos (dot), sin = (float)Math.Sin (half);
			float a = (float)Math.Sin ((1 - t) * half) / sin, b = (float)Math.Sin (t * half) / sin;
			return new Quaternion (a * from.x + b * to.x, a * from.y + b * to.y, a * from.z + b * to.z, a * from.w + b * to.w);
		}
	}
}
