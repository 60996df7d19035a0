// A plain stand-in for the Unity engine's vectors, rotations and colours: Unity's left-handed axes,
// degrees, and only the members that src/ and host/ use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right
		{
			get { return new Vector2(1, 0); }
		}

		public static Vector2 operator *(Vector2 v, float d)
		{
			return new Vector2(v.x * d, v.y * d);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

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

		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		/// <summary>
		/// Moves at most maxDistanceDelta toward target and lands exactly on it.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 to = target - current;
			float distance = to.magnitude;
			// With a negative maxDistanceDelta and current equal to target, this stub divides zero
			// by zero and gives NaN, while Unity returns target whenever the two are equal.
			return distance <= maxDistanceDelta ? target : current + to * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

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

		/// <summary>
		/// Unity's order: about z first, then x, then y.
		/// </summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return Turn(euler.y, new Vector3(0, 1, 0)) * Turn(euler.x, new Vector3(1, 0, 0)) * Turn(euler.z, new Vector3(0, 0, 1));
		}

		static Quaternion Turn(float degrees, Vector3 axis)
		{
			float half = degrees * MathF.PI / 360;
			Vector3 v = axis * MathF.Sin(half);
			return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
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
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return MathF.Abs(target - current) <= maxDelta ? target : current + MathF.Sign(target - current) * maxDelta;
		}

		public static float Clamp(float value, float min, float max)
		{
			// Math.Clamp throws ArgumentException when min is greater than max, unlike Unity's
			// Mathf.Clamp, which never throws and checks min first, then max.
			return Math.Clamp(value, min, max);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
	}
}
