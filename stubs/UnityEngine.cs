// Stand-in for the Unity engine: the API types that the scripts call, PlayerPrefs kept in a file
// in the working folder, and none of the rendering, physics or audio. What a player would see or
// hear is printed, one line a change. The player loop is Engine, in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>Copies a GameObject with copies of its components, and wakes them.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be copied here, and a component given as original fails,
			// whereas Unity copies its object; copies are shallow, so fields still point at the
			// original's objects, where Unity remaps references inside the copy.
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			foreach (var c in source.components)
				copy.components.Add(c.CopyTo(copy));
			Console.WriteLine("spawned: " + copy.name + " at " + position);
			Engine.WakeAll(copy.components);
			return copy as T;
		}

		public static void Destroy(Object o)
		{
			// Takes effect at once and calls no OnDestroy, whereas Unity destroys at the end of
			// the frame and does call OnDestroy.
			o.destroyed = true;
			if (o is GameObject g) {
				Engine.objects.Remove(g);
				if (g.activeSelf)
					g.components.ForEach(c => Engine.Disable(c));
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
				if (c.gameObject.activeSelf)
					Engine.Disable(c);
			}
		}

		/// <summary>Keeps the object, or a component's object, across scene loads.</summary>
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		public override string ToString() => name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awake = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		/// <summary>The stand-in's own: the components in the order they were added.</summary>
		public List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		/// <summary>
		/// With no parents in this stub it equals activeSelf; Unity also checks the parents.
		/// </summary>
		public bool activeInHierarchy => active;

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (Engine.building)
				return;
			Console.WriteLine((value ? "shown: " : "hidden: ") + name);
			if (value)
				Engine.WakeAll(components);
			else
				components.ToList().ForEach(c => Engine.Disable(c));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (active)
				Engine.WakeAll(new List<Component> { c });
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Transform : Component
	{
		public Vector3 position, forward = new Vector3(0, 0, 1);
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Turns the forward vector toward the target.</summary>
		public void LookAt(Transform target) => forward = (target.position - position).normalized;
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

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public Vector3 normalized {
			get {
				var length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
			}
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion { w = 1 };
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
	}

	public class Renderer : Component
	{
		Material[] current;

		public Material[] materials {
			get => current;
			set {
				current = value;
				Console.WriteLine("paint: " + string.Join<Material>(", ", value));
			}
		}
	}

	public class Material : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Collider : Component { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		/// <summary>
		/// Each SetString rewrites the file at once, where Unity writes on Save or quit; GetInt
		/// here also parses string entries, which Unity keeps apart by type.
		/// </summary>
		static Dictionary<string, string> values = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => int.TryParse(GetString(key), out var i) ? i : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void SetString(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(path);
		}
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.next = name;
		public static void OpenURL(string url) => Console.WriteLine("opening " + url);
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;

		public static void SetResolution(int w, int h, bool fullscreen)
		{
			width = w;
			height = h;
			Console.WriteLine($"screen: {w}x{h}");
		}
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();
		public static int Range(int min, int max) => numbers.Next(min, max);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string shown = "";

		public string text {
			get => shown;
			set {
				if (shown != value && !Engine.building)
					Console.WriteLine(gameObject.name + ": " + value);
				shown = value;
			}
		}
	}

	public class Image : Component
	{
		Sprite shown;
		public float fillAmount = 1;

		public Sprite sprite {
			get => shown;
			set {
				shown = value;
				Console.WriteLine(gameObject.name + ": " + value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData { }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms { }
