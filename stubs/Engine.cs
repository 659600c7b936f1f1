// Stand-in for Unity's player loop, the engine's own part: loading a scene destroys all but the
// kept objects and runs the host's builder for its name; then Awake and OnEnable run on every
// active component before any Start, Start before a component's first Update, Update each frame
// while its object is active, and OnDisable when its object is hidden or destroyed. The private
// lifecycle methods are found by reflection, as Unity finds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Builds the named scene's objects; the host sets it.</summary>
		public static Action<string> builder;
		public static string scene;
		internal static string next;
		internal static bool building;

		/// <summary>Runs one frame of the given seconds, and a frame more after each scene load.</summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var c in Running())
				if (!c.started && Runs(c)) {
					c.started = true;
					Call(c, "Start");
				}
			foreach (var c in Running())
				if (c.started && Runs(c))
					Call(c, "Update");
			if (next != null) {
				Load();
				Step(0);
			}
		}

		/// <summary>Every component of the scene's objects, kept ones too.</summary>
		public static List<Component> Running() => objects.SelectMany(g => g.components).ToList();
		static bool Runs(Component c) => c && c.gameObject && c.awake && c.gameObject.activeSelf;

		static void Load()
		{
			scene = next;
			next = null;
			objects.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
			Console.WriteLine("scene: " + scene);
			building = true;
			builder(scene);
			building = false;
			WakeAll(Running().Where(c => !c.awake).ToList());
		}

		internal static void WakeAll(List<Component> components)
		{
			if (building)
				return;
			foreach (var c in components)
				if (c && c.gameObject.activeSelf) {
					if (!c.awake) {
						c.awake = true;
						Call(c, "Awake");
					}
					Call(c, "OnEnable");
				}
		}

		internal static void Disable(Component c)
		{
			if (c.awake)
				Call(c, "OnDisable");
		}

		/// <summary>Calls a script's message method, private or not, where the script has one.</summary>
		public static void Call(Component c, string method, params object[] args) =>
			Invoke(c, c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), args);

		/// <summary>Calls a script's method; an exception is logged and the game goes on, as in Unity.</summary>
		public static void Invoke(object target, MethodInfo method, object[] args)
		{
			try {
				method?.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine("error: " + e.InnerException.Message);
			}
		}
	}
}
