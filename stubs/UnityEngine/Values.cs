// Stand-in for Unity's engine: the value types (vectors, rotations, colours) and maths helpers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		/// <summary>
		/// Prints full floats in the machine's culture; Unity rounds each component to a few
		/// decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a - b).sqrMagnitude); }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Unscale(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation; the all-zero quaternion counts as no rotation.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		Quaternion Normal()
		{
			float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return n == 0 ? identity : new Quaternion(x / n, y / n, z / n, w / n);
		}

		static Quaternion Axis(float radians, float ax, float ay, float az)
		{
			float s = (float)Math.Sin(radians / 2);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(radians / 2));
		}

		/// <summary>Radians, turned about z, then x, then y.</summary>
		public static Quaternion EulerAngles(float x, float y, float z)
		{
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = (float)(Math.PI / 180);
			return EulerAngles(x * rad, y * rad, z * rad);
		}

		public static Quaternion Euler(Vector3 v) { return Euler(v.x, v.y, v.z); }

		public static Quaternion Inverse(Quaternion q)
		{
			q = q.Normal();
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			// Both factors are normalised first, and an all-zero one becomes identity; Unity
			// multiplies quaternions as given.
			return Product(a.Normal(), b.Normal());
		}

		static Quaternion Product(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// The quaternion is normalised before rotating, so a scaled or all-zero one still
			// gives a pure rotation; Unity uses it as given.
			q = q.Normal();
			Quaternion r = Product(Product(q, new Quaternion(v.x, v.y, v.z, 0)), Inverse(q));
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp(t, 0, 1);
			t = t * t * (3 - 2 * t);
			return from + (to - from) * t;
		}

		/// <summary>
		/// Moves current toward target as a critically damped spring that settles in about
		/// smoothTime, no faster than maxSpeed, over this frame's Time.deltaTime.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime, float maxSpeed)
		{
			float dt = Time.deltaTime;
			if (dt <= 0) return current;
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float limit = maxSpeed * smoothTime;
			float offset = Clamp(current - target, -limit, limit);
			float decay = (float)Math.Exp(-omega * dt);
			float k = velocity + omega * offset;
			float next = (offset + k * dt) * decay;
			velocity = (velocity - omega * k * dt) * decay;
			// The spring never carries current past the target.
			if (offset != 0 && Math.Sign(next) != Math.Sign(offset))
			{
				next = 0;
				velocity = 0;
			}
			return target + next;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		/// <summary>
		/// NextDouble never returns 1 here, while Unity's Random.value can return both 0 and 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
	}
}
