// Stand-in for the Unity engine (not Unity's code): vectors, rotations, rects and the math helpers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up { get { return new Vector2(0f, 1f); } }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

		/// <summary>The unsigned angle in degrees between two directions.</summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			float lengths = (float)Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (lengths < 1e-15f)
				return 0f;
			float cos = Mathf.Clamp((from.x * to.x + from.y * to.y) / lengths, -1f, 1f);
			return (float)(Math.Acos(cos) * 180.0 / Math.PI);
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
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

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp(t, 0f, 1f);
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 1e-5f ? this * (1f / length) : zero;
			}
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

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		/// <summary>Degrees, applied about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(new Vector3(0f, 1f, 0f), y) * Axis(new Vector3(1f, 0f, 0f), x) * Axis(new Vector3(0f, 0f, 1f), z);
		}

		private static Quaternion Axis(Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float)Math.Asin(Mathf.Clamp(-2f * (y * z - w * x), -1f, 1f));
				float ey = (float)Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float ez = (float)Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(float radians)
		{
			float d = radians * 180f / (float)Math.PI;
			return d < 0f ? d + 360f : d;
		}

		/// <summary>The rotation whose z axis points along forward and whose y axis leans to up.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (f.x == 0f && f.y == 0f && f.z == 0f || r.x == 0f && r.y == 0f && r.z == 0f)
				return identity;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4f);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(s / 4f, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, s / 4f, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4f, (r.y - u.x) / s2);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	/// <summary>Keeps the values the GUI sets; nothing is drawn with it.</summary>
	public struct Matrix4x4
	{
		public Vector3 scale;
		public float angle;

		public static Matrix4x4 Scale(Vector3 v)
		{
			return new Matrix4x4 { scale = v };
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

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public Vector2 center { get { return new Vector2(x + width / 2f, y + height / 2f); } }

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#} x {3:0.#})", x, y, width, height); }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1f, g = 1f, b = 1f, a = 1f }; } }
		public static Color black { get { return new Color { a = 1f }; } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }

		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1.1e-44f);
		}

		/// <summary>Lerp that goes the short way round 360 degrees.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Clamp(t, 0f, 1f);
		}
	}
}
