using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

// The game keeps its state in static fields, as Unity scripts do, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
	public static StringWriter Output;
	public static Host host;

	/// <summary>
	/// Runs the calling test again in a fresh load of the game, as when the app starts on a phone,
	/// so that no static state passes from one test to the next. True where the caller stops: in
	/// the first load, once the fresh one has run the test.
	/// </summary>
	public static bool Elsewhere(object test, [CallerMemberName] string name = null)
	{
		if (AssemblyLoadContext.GetLoadContext(typeof(Run).Assembly) != AssemblyLoadContext.Default)
			return false;
		var type = new Fresh().LoadFromAssemblyPath(typeof(Run).Assembly.Location).GetType(test.GetType().FullName);
		try {
			type.GetMethod(name).Invoke(Activator.CreateInstance(type), null);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Throw(e.InnerException);
		}
		return true;
	}

	class Fresh : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name) =>
			name.Name is "Game" or "Host" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
	}

	/// <summary>Empties PlayerPrefs but for the given ones, and starts the host at the scene.</summary>
	public static void Start(string scene = "menu", params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Output = new StringWriter();
		Console.SetOut(Output);
		host = new Host();
		host.Start(scene);
	}

	/// <summary>Types the lines into the host, one by one.</summary>
	public static void Do(params string[] lines)
	{
		foreach (var line in lines)
			host.Do(line);
	}

	public static bool Shown(string name) => host.Find(name).activeSelf;

	/// <summary>What the game has printed so far.</summary>
	public static string[] Lines => Output.ToString().Split(Environment.NewLine);
}
