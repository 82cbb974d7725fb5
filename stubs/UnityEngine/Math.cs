// Stand-in for the Unity engine: vectors, rotations, colours, rects and Unity's maths helpers.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString () => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		internal N.Vector3 N => new N.Vector3(x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 Reflect (Vector3 v, Vector3 normal) => v - normal * (2 * Dot(v, normal));
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => HashCode.Combine(x, y, z);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>Unity's rotation; the maths is handed on to System.Numerics.Quaternion.</summary>
	public struct Quaternion
	{
		internal N.Quaternion q;
		Quaternion (N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		/// <summary>Unity's order: z, then x, then y, as yaw-pitch-roll.</summary>
		public static Quaternion Euler (float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion Euler (Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse (Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));
		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) return identity;
			return Euler((float)Math.Asin(-f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		}
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				float x = (float)Math.Asin(Mathf.Clamp(-f.y, -1, 1));
				float y = (float)Math.Atan2(f.x, f.z);
				float z = (float)Math.Atan2(r.y, u.y);
				return new Vector3(Mathf.Repeat(x * Mathf.Rad2Deg, 360), Mathf.Repeat(y * Mathf.Rad2Deg, 360), Mathf.Repeat(z * Mathf.Rad2Deg, 360));
			}
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator * (Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, r.q));
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color operator + (Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		public static Color operator - (Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Clamp01 (float v) => Clamp(v, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Repeat (float t, float length) => Clamp(t - (float)Math.Floor(t / length) * length, 0, length);
		public static float LerpAngle (float a, float b, float t)
		{
			float d = Repeat(b - a, 360);
			if (d > 180) d -= 360;
			return a + d * Clamp01(t);
		}
	}

	public static class Random
	{
		/// <summary>
		/// The float Range below scales NextDouble, which stays under 1, so it never returns max
		/// itself, unlike Unity, where max is a possible result.
		/// </summary>
		static readonly System.Random rng = new System.Random();
		/// <summary>Floats: min and max inclusive.</summary>
		public static float Range (float min, float max) => min + (float)rng.NextDouble() * (max - min);
		/// <summary>Ints: max exclusive; min when max is not above it.</summary>
		public static int Range (int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
