// A stand-in for Unity's engine: its value types (Vector3, Vector2, Quaternion, Matrix4x4, Rect,
// Color), with the rotation arithmetic handed on to System.Numerics.
using System;
using N = System.Numerics;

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

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return N.Vector3.Distance(a.numerics, b.numerics);
		}

		internal N.Vector3 numerics
		{
			get { return new N.Vector3(x, y, z); }
		}

		public override string ToString()
		{
			// Prints at most two decimals with trailing zeros dropped, as (1, 0.5, 0), where Unity
			// prints a fixed number of decimals.
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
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

		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		/// <summary>Degrees; turns about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = (float)(Math.PI / 180);
			return From(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return From(a.numerics * b.numerics);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(v.numerics, q.numerics);
			return new Vector3(r.X, r.Y, r.Z);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return From(N.Quaternion.Inverse(q.numerics));
		}

		internal Quaternion normalized
		{
			get { return From(N.Quaternion.Normalize(numerics)); }
		}

		internal N.Quaternion numerics
		{
			get { return new N.Quaternion(x, y, z, w); }
		}

		static Quaternion From(N.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}
	}

	public struct Matrix4x4
	{
		internal N.Matrix4x4 numerics;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { numerics = N.Matrix4x4.CreateScale(s.numerics) * N.Matrix4x4.CreateFromQuaternion(q.numerics) * N.Matrix4x4.CreateTranslation(pos.numerics) };
		}

		/// <summary>
		/// Takes and returns only x and y, with z at 0, where Unity's public MultiplyPoint takes
		/// and returns a Vector3.
		/// </summary>
		internal Vector2 MultiplyPoint(float x, float y)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(x, y, 0), numerics);
			return new Vector2(r.X, r.Y);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format("(x:{0:0.##}, y:{1:0.##}, width:{2:0.##}, height:{3:0.##})", x, y, width, height);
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

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		/// <summary>
		/// Pure yellow here; Unity's Color.yellow is (1, 0.92, 0.016, 1).
		/// </summary>
		public static Color yellow { get { return new Color(1, 1, 0, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }

		public override string ToString()
		{
			return string.Format("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}
}
