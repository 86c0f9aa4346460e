// Stand-in for the Unity engine (namespace UnityEngine), not the engine: only the members that the
// scene scripts in src/ call, under Unity's names, plus the few that a host (example/, tests/)
// needs to lay out a scene and run frames: Engine, Input.SetMouseButton and Input.SetKey, and the
// size of a sprite or a collider. There is no rendering, sound or physics.
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	/// <summary>A rotation kept as its Euler angles, each from 0 to 360 as Unity gives them.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		static float Wrap(float angle) { angle %= 360f; return angle < 0 ? angle + 360f : angle; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color operator -(Color c, Color d) => new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a);
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		/// <summary>True for a point inside or on the edge.</summary>
		public bool Contains(Vector3 point) =>
			Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2 && Math.Abs(point.z - center.z) <= size.z / 2;
	}

	public class Object
	{
		public string name;
		/// <summary>Takes a game object out of the scene: Find no longer returns it, its scripts stop and its tweens end.</summary>
		public static void Destroy(Object obj) { GameObject gameObject = (GameObject)obj; gameObject.destroyed = true; GameObject.all.Remove(gameObject); }
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keptOnLoad = true; }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, keptOnLoad;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		/// <summary>The active object of that name, or null.</summary>
		public static GameObject Find(string name) => all.Find(o => o.activeSelf && o.name == name);
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		/// <summary>Calls the script's own Start or Update, private as Unity allows, if it has one.</summary>
		internal void Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) ((Action)Delegate.CreateDelegate(typeof(Action), this, method))();
		}
	}

	/// <summary>Position, scale and rotation in world units. There is no parenting, so localPosition is position.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Vector3 localPosition { get => position; set => position = value; }
		internal Bounds BoundsOf(Vector2 size) => new Bounds(position, new Vector3(size.x * Math.Abs(localScale.x), size.y * Math.Abs(localScale.y), 0));
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Color color = Color.white;
		public int sortingOrder;
		public Sprite sprite;
		/// <summary>Set by the host: the sprite's width and height in world units at scale 1.</summary>
		public Vector2 size;
		public Bounds bounds => transform.BoundsOf(size);
	}

	public class BoxCollider2D : Component
	{
		/// <summary>Set by the host: the box's width and height in world units at scale 1.</summary>
		public Vector2 size;
		public Bounds bounds => transform.BoundsOf(size);
	}

	/// <summary>A blank placeholder for a sprite's art.</summary>
	public class Sprite : Object { }

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Screen
	{
		public static int width => 1920;
		public static int height => 1080;
	}

	/// <summary>An orthographic camera; every scene has one, tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		public float aspect = (float)Screen.width / Screen.height;
		public float orthographicSize = 5;
		public static Camera main => GameObject.all.Find(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (2 * point.x / Screen.width - 1) * orthographicSize * aspect, at.y + (2 * point.y / Screen.height - 1) * orthographicSize, at.z + point.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3(((point.x - at.x) / (orthographicSize * aspect) + 1) * Screen.width / 2, ((point.y - at.y) / orthographicSize + 1) * Screen.height / 2, point.z - at.z);
		}
	}

	public static class Time
	{
		/// <summary>A fixed step: every frame lasts a sixtieth of a second.</summary>
		public static float deltaTime => 1f / 60;
	}

	public enum KeyCode { Escape }

	/// <summary>The host sets the mouse and keys between frames; the scripts read them during a frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, heldLastFrame;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysLastFrame = new HashSet<KeyCode>();

		public static void SetMouseButton(bool down) { held = down; }
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldLastFrame;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && heldLastFrame;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysLastFrame.Contains(key);
		internal static void EndFrame() { heldLastFrame = held; keysLastFrame.Clear(); keysLastFrame.UnionWith(keys); }
		internal static void Reset() { held = heldLastFrame = false; keys.Clear(); keysLastFrame.Clear(); mousePosition = default; }
	}

	public static class Application
	{
		/// <summary>The last address that the game asked to open; nothing is opened.</summary>
		public static string openedURL { get; private set; }
		public static bool quitRequested { get; private set; }
		public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL: " + url); }
		public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
		internal static void Reset() { openedURL = null; quitRequested = false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>The host's side: the build list, and the player loop that runs one frame a call.</summary>
	public static class Engine
	{
		/// <summary>The scenes in the build, by build index, as the build settings list them.</summary>
		public static string[] buildScenes = new string[0];

		/// <summary>
		/// One frame: Start on each script not yet started, then Update on each script of an active object, then the
		/// tweens, then a scene load asked for during the frame.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all)
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour script) scripts.Add(script);
			foreach (MonoBehaviour script in scripts)
				if (!script.started && Runs(script)) { script.started = true; script.Call("Start"); }
			foreach (MonoBehaviour script in scripts)
				if (script.started && Runs(script)) script.Call("Update");
			Tween.StepAll(Time.deltaTime);
			SceneManager.LoadPending();
			Input.EndFrame();
		}

		static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.activeSelf && !script.gameObject.destroyed;

		/// <summary>Empties the game: no objects, tweens, input, scene or listeners are left.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in GameObject.all.ToArray()) Object.Destroy(gameObject);
			Tween.all.Clear();
			SceneManager.Reset();
			Input.Reset();
			Application.Reset();
		}
	}
}
