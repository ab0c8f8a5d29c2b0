// A plain stand-in for the game engine's player loop, physics, input and scene loading: only what the scripts in
// src/ call, and what the host (example/, tests) needs to drive it: register and load a scene layout, play frames,
// click or touch for one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingLevel;
		static double now;
		static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// A layout builds the scene's objects, as the engine's scene file holds them.
		public static void Register(string name, Action layout) => scenes[name] = layout;

		public static void Load(string name)
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
			}
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			scenes[name]();
			Application.loadedLevelName = name;
			Awake(objects.ToArray());
		}

		// The active objects of the scene, in the order they were made.
		public static GameObject[] Live() => objects.Where(o => o.activeInHierarchy).ToArray();

		public static void Play(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02); i++)
			{
				Frame();
			}
		}

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.fire = true;
			Frame();
		}

		public static void Touch(float x, float y)
		{
			Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
			Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Triggers();
			}
			if (Input.fire && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
			{
				Message(hit.collider.gameObject, "OnMouseDown");
			}
			Each("Update");
			foreach (var r in routines.ToArray())
			{
				if (r.owner.gone || r.at <= now + 1e-6)
				{
					routines.Remove(r);
					if (!r.owner.gone)
					{
						StartCoroutine(r.owner, r.routine);
					}
				}
			}
			foreach (var d in doomed.ToArray())
			{
				if (d.at <= now + 1e-6)
				{
					doomed.Remove(d);
					Remove(d.target);
				}
			}
			Input.fire = false;
			Input.touches.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Awake(IEnumerable<GameObject> made)
		{
			foreach (GameObject o in made.Where(o => o.activeInHierarchy).ToArray())
			{
				Message(o, "Awake");
			}
		}

		// Start comes before a script's first FixedUpdate or Update.
		static void Each(string message)
		{
			foreach (MonoBehaviour script in Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
			{
				if (!script.started)
				{
					script.started = true;
					Call(script, script.GetType().GetMethod("Start", Members), new object[0]);
				}
				Call(script, script.GetType().GetMethod(message, Members), new object[0]);
			}
		}

		// Calls the message on every script of the object that has it.
		static void Message(GameObject o, string message, params object[] args)
		{
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToArray())
			{
				Call(script, script.GetType().GetMethod(message, Members), args);
			}
		}

		// A script's exception is written to standard error, and the frame goes on.
		static void Call(MonoBehaviour script, MethodInfo method, object[] args)
		{
			try
			{
				if (method != null && !script.gone)
				{
					method.Invoke(script, args);
				}
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// Each method of that name takes the value, or none where it takes none; no receiver, or a value the method
		// can't take, is an error written to standard error, and the sender goes on.
		internal static void Send(GameObject o, string message, object value, bool upwards)
		{
			int receivers = 0;
			for (Transform t = o.transform; t != null; t = upwards ? t.parent : null)
			{
				foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					foreach (MethodInfo method in script.GetType().GetMethods(Members).Where(m => m.Name == message))
					{
						ParameterInfo[] parameters = method.GetParameters();
						receivers++;
						if (parameters.Length == 0)
						{
							Call(script, method, new object[0]);
						}
						else if (parameters.Length == 1 && (value == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(value)))
						{
							Call(script, method, new[] { value });
						}
						else
						{
							Console.Error.WriteLine($"Failed to call function {message} of class {script.GetType().Name}: it can't take {value?.GetType().Name ?? "null"}");
						}
					}
				}
			}
			if (receivers == 0)
			{
				Console.Error.WriteLine($"SendMessage {message} has no receiver on {o.name}!");
			}
		}

		// Runs the routine up to its next yield.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
				{
					routines.Add((owner, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}

		internal static void Destroy(Object target, float seconds) => doomed.Add((target, now + seconds));

		static void Remove(Object target)
		{
			if (target is GameObject o)
			{
				o.destroyed = true;
				objects.Remove(o);
				foreach (Transform child in o.transform.children)
				{
					Remove(child.gameObject);
				}
			}
		}

		// A copy with its children and components; fields that point into the original point into the copy.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies);
			copy.name = original.name + "(Clone)";
			copy.active = true;
			Vector3 shift = position - original.transform.position;
			foreach (GameObject o in copies.Values.OfType<GameObject>())
			{
				o.transform.position += shift;
			}
			copy.transform.rotation = rotation;
			foreach (Component c in copies.Values.OfType<Component>())
			{
				for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(Members | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(c) is Object value && copies.TryGetValue(value, out Object mapped))
						{
							field.SetValue(c, mapped);
						}
					}
				}
			}
			Awake(copies.Values.OfType<GameObject>());
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			Transform from = original.transform, to = copy.transform;
			copies[original] = copy;
			copies[from] = to;
			to.position = from.position;
			to.rotation = from.rotation;
			to.localScale = from.localScale;
			if (parent != null)
			{
				to.SetParent(parent);
			}
			foreach (Component c in original.components.Where(c => c != from))
			{
				Component made = c.Copy();
				made.gameObject = copy;
				copy.components.Add(made);
				copies[c] = made;
			}
			foreach (Transform child in from.children)
			{
				Copy(child.gameObject, to, copies);
			}
			return copy;
		}

		internal static Collider[] Colliders() => Live().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

		// A trigger that begins to overlap another collider tells the scripts of both.
		static void Triggers()
		{
			Collider[] all = Colliders();
			var overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.isTrigger || b.isTrigger) && Physics.Overlap(a, b.min, b.max))
					{
						overlapping.Add((a, b));
						if (!touching.Contains((a, b)))
						{
							Message(a.gameObject, "OnTriggerEnter", b);
							Message(b.gameObject, "OnTriggerEnter", a);
						}
					}
				}
			}
			touching = overlapping;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	// The host gives a click (Fire1 down at the mouse position) or touches that begin, for one frame.
	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		internal static bool fire;
		internal static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;

		public static bool GetButtonDown(string buttonName) => fire && buttonName == "Fire1";

		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Physics
	{
		// The nearest enabled collider that the ray meets; rays here go straight down, as the camera makes them.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			Vector3 o = ray.origin;
			foreach (Collider c in Engine.Colliders())
			{
				float top = Math.Min(c.max.y, o.y);
				if (Overlap(c, new Vector3(o.x, float.NegativeInfinity, o.z), o) && (hit.collider == null || top > hit.point.y))
				{
					hit = new RaycastHit { collider = c, point = new Vector3(o.x, top, o.z) };
				}
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 center, float radius)
		{
			return Array.FindAll(Engine.Colliders(), c =>
			{
				Vector3 lo = c.min, hi = c.max;
				Vector3 nearest = new Vector3(Math.Clamp(center.x, lo.x, hi.x), Math.Clamp(center.y, lo.y, hi.y), Math.Clamp(center.z, lo.z, hi.z));
				return (nearest - center).sqrMagnitude <= radius * radius;
			});
		}

		internal static bool Overlap(Collider c, Vector3 lo, Vector3 hi)
		{
			Vector3 min = c.min, max = c.max;
			return min.x <= hi.x && lo.x <= max.x && min.y <= hi.y && lo.y <= max.y && min.z <= hi.z && lo.z <= max.z;
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
		public static int sleepTimeout;

		public static void SetResolution(int newWidth, int newHeight, bool fullscreen)
		{
			width = newWidth;
			height = newHeight;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static string loadedLevelName;

		// The level loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (!Engine.scenes.ContainsKey(name))
			{
				throw new ArgumentException($"Level '{name}' couldn't be loaded: no scene of that name");
			}
			Engine.pendingLevel = name;
		}
	}
}
