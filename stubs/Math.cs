// Stand-in for the Unity engine's arithmetic types (vectors, colour, quaternion, matrix, Mathf): real
// arithmetic, in the engine's conventions (Euler angles in degrees, turned z, then x, then y).
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector4(Vector2 v) { return new Vector4(v.x, v.y, 0, 0); }
		public override string ToString() { return Mathf.Format(x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		/// <summary>Multiplies this vector by another, component by component.</summary>
		public void Scale(Vector3 scale) { x *= scale.x; y *= scale.y; z *= scale.z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// Compares exactly, component by component, unlike Unity, whose == counts vectors that
		/// differ by a tiny amount as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return Mathf.Format(x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public override string ToString() { return Mathf.Format(x, y, z, w); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() { return "RGBA" + Mathf.Format(r, g, b, a); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(Vector3 euler) { return EulerAngles(euler * Mathf.Deg2Rad); }

		/// <summary>Euler angles in radians: turns by z, then by x, then by y.</summary>
		public static Quaternion EulerAngles(Vector3 euler)
		{
			return AngleAxis(euler.y, 0, 1, 0) * AngleAxis(euler.x, 1, 0, 0) * AngleAxis(euler.z, 0, 0, 1);
		}

		private static Quaternion AngleAxis(float radians, float x, float y, float z)
		{
			float sin = (float)Math.Sin(radians / 2);
			return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(radians / 2));
		}

		/// <summary>Turns +z to look along view, with +y up: a pitch, then a yaw, and no roll.</summary>
		public void SetLookRotation(Vector3 view)
		{
			this = EulerAngles(new Vector3(-(float)Math.Asin(view.y / view.magnitude), (float)Math.Atan2(view.x, view.z), 0));
		}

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
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}

		public override string ToString() { return Mathf.Format(x, y, z, w); }
	}

	/// <summary>A 4x4 matrix that keeps value semantics: SetColumn copies before it writes.</summary>
	public struct Matrix4x4
	{
		/// <summary>
		/// A default Matrix4x4 here holds a null array, so indexing or multiplying it throws,
		/// unlike Unity, whose default matrix is all zeros.
		/// </summary>
		private float[,] m;

		public float this[int row, int column] { get { return m[row, column]; } }

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 result = new Matrix4x4 { m = new float[4, 4] };
				for (int i = 0; i < 4; i++)
					result.m[i, i] = 1;
				return result;
			}
		}

		public void SetColumn(int column, Vector4 v)
		{
			m = (float[,])m.Clone();
			m[0, column] = v.x;
			m[1, column] = v.y;
			m[2, column] = v.z;
			m[3, column] = v.w;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 result = new Matrix4x4 { m = new float[4, 4] };
			for (int row = 0; row < 4; row++)
				for (int column = 0; column < 4; column++)
					for (int i = 0; i < 4; i++)
						result.m[row, column] += a.m[row, i] * b.m[i, column];
			return result;
		}

		/// <summary>An OpenGL-style perspective projection; fov is the vertical field of view in degrees.</summary>
		public static Matrix4x4 Perspective(float fov, float aspect, float zNear, float zFar)
		{
			float f = 1 / (float)Math.Tan(fov * Mathf.Deg2Rad / 2);
			Matrix4x4 result = new Matrix4x4 { m = new float[4, 4] };
			result.m[0, 0] = f / aspect;
			result.m[1, 1] = f;
			result.m[2, 2] = (zFar + zNear) / (zNear - zFar);
			result.m[2, 3] = 2 * zFar * zNear / (zNear - zFar);
			result.m[3, 2] = -1;
			return result;
		}

		public override string ToString()
		{
			Matrix4x4 self = this;
			return string.Join("\n", Enumerable.Range(0, 4).Select(row => Mathf.Format(self.m[row, 0], self.m[row, 1], self.m[row, 2], self.m[row, 3])));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		/// <summary>
		/// Math.Clamp throws when min is greater than max, unlike Unity's Mathf.Clamp, which
		/// returns a value without throwing.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Exp(float power) { return (float)Math.Exp(power); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Min(float a, float b) { return Math.Min(a, b); }

		internal static string Format(params float[] values)
		{
			return "(" + string.Join(", ", values.Select(v => v.ToString("0.####", CultureInfo.InvariantCulture))) + ")";
		}
	}
}
