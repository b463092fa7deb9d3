// A plain stand-in for the Unity engine, not Unity: the values that the scripts compute with.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3 normalized {
			get { return Normalize(this); }
		}

		public static float Magnitude(Vector3 v) {
			return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
		}

		public static Vector3 Normalize(Vector3 v) {
			float magnitude = Magnitude(v);
			return magnitude > 1E-05f ? v / magnitude : zero;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// A turn about z alone, the only one the scripts make.
	public struct Quaternion {
		/// <summary>
		/// Holds the angle in degrees about z, the value Transform passes in, where Unity's
		/// Quaternion holds four components x, y, z and w, none of which this stub has.
		/// </summary>
		internal float angle;

		internal Quaternion(float angle) {
			this.angle = angle;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Atan2(float y, float x) {
			return (float)Math.Atan2(y, x);
		}

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}
}
