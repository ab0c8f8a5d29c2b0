// A plain stand-in for the game engine's value types: only what the scripts in src/ call, written from those calls.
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

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float sqrMagnitude => x * x + y * y + z * z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// As in the engine, points nearer than 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a - b).sqrMagnitude);

		// A negative step moves away from the target.
		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step)
		{
			float distance = Distance(from, to);
			return distance == 0 || (step >= 0 && distance <= step) ? to : from + (to - from) * (step / distance);
		}
	}

	// Kept plain, as Euler angles in degrees: only turning and spinning read them.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		public static Quaternion LookRotation(Vector3 forward) => Euler(-MathF.Asin(forward.y / MathF.Sqrt(forward.sqrMagnitude)) * 57.29578f, MathF.Atan2(forward.x, forward.z) * 57.29578f, 0);

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			Vector3 from = a.eulerAngles, to = b.eulerAngles;
			return Euler(Turn(from.x, to.x, t), Turn(from.y, to.y, t), Turn(from.z, to.z, t));
		}

		// Turns the short way round.
		static float Turn(float from, float to, float t) => from + (((to - from) % 360 + 540) % 360 - 180) * Math.Clamp(t, 0, 1);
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

		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public static Color cyan => new Color(0, 1, 1, 1);
	}

	public static class Mathf
	{
		/// <summary>
		/// For negative t this differs from Unity, which first wraps t into 0 to 2·length: with t =
		/// -1 and length 2, this stub gives -1 and Unity gives 1.
		/// </summary>
		public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform => collider.transform;
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here, whereas Unity adds the named component when a script carrying
		/// this attribute is added.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

		public int length => items.Count;

		public object this[int i] => items[i];

		public void push(object value) => items.Add(value);

		public void RemoveAt(int i) => items.RemoveAt(i);
	}
}
