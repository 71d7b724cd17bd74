// Stand-in for Unity's math structs (Vector2/3/4, Quaternion, Color, Color32, Rect, Mathf); not Unity itself, only the members the scripts call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x; this.y = y;
		}

		public void Set(float newX, float newY) {
			x = newX; y = newY;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public Vector3(float x, float y) {
			this.x = x; this.y = y; z = 0;
		}

		public static Vector3 back {
			get { return new Vector3(0, 0, -1); }
		}

		public void Set(float newX, float newY, float newZ) {
			x = newX; y = newY; z = newZ;
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector4(Vector3 v) {
			return new Vector4(v.x, v.y, v.z, 0);
		}

		internal static Vector3 Add(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		internal static Vector3 Sub(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		internal static Vector3 Mul(Vector3 a, Vector3 b) {
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		// component-wise a / b, 0 where b is 0 (a zero scale has no inverse)
		internal static Vector3 Div(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}
	}

	public struct Quaternion {
		/// <summary>
		/// Unity's Quaternion has public x, y, z and w; here they are internal, so scripts can't
		/// read them, and identity below is an internal field where Unity has a public property.
		/// </summary>
		internal float x, y, z, w;

		internal Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		internal static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// degrees; applied about z, then x, then y
		public static Quaternion Euler(float x, float y, float z) {
			return Mul(AngleAxis(y, new Vector3(0, 1, 0)), Mul(AngleAxis(x, new Vector3(1, 0, 0)), AngleAxis(z, new Vector3(0, 0, 1))));
		}

		internal static Quaternion AngleAxis(float angle, Vector3 axis) {
			float len = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			double h = angle * Math.PI / 360;
			float s = (float)Math.Sin(h) / len;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		internal static Quaternion Mul(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		internal static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		internal static Vector3 Rotate(Quaternion q, Vector3 v) {
			Quaternion r = Mul(Mul(q, new Quaternion(v.x, v.y, v.z, 0)), Inverse(q));
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) {
			this.r = r; this.g = g; this.b = b; a = 1;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public struct Rect {
		/// <summary>
		/// Unity's Rect exposes x, y, width and height publicly; in this stub they are internal.
		/// </summary>
		internal float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static int Abs(int value) {
			return Math.Abs(value);
		}

		public static int Min(int a, int b) {
			return a < b ? a : b;
		}

		public static float Sqrt(float f) {
			return (float)Math.Sqrt(f);
		}

		public static float Atan2(float y, float x) {
			return (float)Math.Atan2(y, x);
		}
	}
}
