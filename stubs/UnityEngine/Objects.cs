// A plain stand-in for the game engine's objects and components: only what the scripts in src/ call, and what the
// host needs to lay out a scene, written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		internal bool destroyed;

		public virtual string name
		{
			get => objectName;
			set => objectName = value;
		}

		internal virtual bool gone => destroyed;

		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => a is null || a.gone ? b is null || b.gone : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		public static void Destroy(Object obj, float seconds = 0) => Engine.Destroy(obj, seconds);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate((GameObject)original, position, rotation);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		// A prefab is an inactive object: it gets no messages, and neither Find nor physics sees it.
		public bool active = true;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public bool activeInHierarchy => active && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public static GameObject Find(string name) => Array.Find(Engine.Live(), o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Array.FindAll(Engine.Live(), o => o.tag == tag);

		public void SendMessage(string method, object value = null) => Engine.Send(this, method, value, false);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		internal override bool gone => destroyed || gameObject.gone;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.GetComponent<Camera>();
		public Collider collider => gameObject.GetComponent<Collider>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();

		public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);

		public void SendMessageUpwards(string method, object value) => Engine.Send(gameObject, method, value, true);

		// A copy for Instantiate, its fields as they are, as the inspector's values are copied.
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => Console.Error.WriteLine(message);
	}

	// Positions are kept in the world: a parent's move does not carry its children.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 localEulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation.eulerAngles = value;
		}

		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		public void Rotate(Vector3 eulerAngles) => rotation.eulerAngles += eulerAngles;

		public Transform FindChild(string name) => children.Find(c => c.name == name);
	}

	// A box the size of its object's localScale, around its position.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 min => transform.position - transform.localScale * 0.5f;
		internal Vector3 max => transform.position + transform.localScale * 0.5f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = material.Copy();
			return copy;
		}
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;

		internal Material Copy() => (Material)MemberwiseClone();
	}

	// Art and sounds are blank placeholders that have only a name.
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Component
	{
		public Color color = Color.white;
		public Texture texture;
	}

	// Plays nothing: every source keeps the clips it was asked to play in one list, for the host to show.
	public class AudioSource : Component
	{
		public static readonly List<AudioClip> played = new List<AudioClip>();

		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			played.Add(clip);
			isPlaying = true;
		}

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
	}

	// Looks straight down from its height: screen pixels are world x and z.
	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera") is { Length: > 0 } cameras ? cameras[0].GetComponent<Camera>() : null;

		public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = new Vector3(point.x, transform.position.y, point.y), direction = new Vector3(0, -1, 0) };
	}
}
