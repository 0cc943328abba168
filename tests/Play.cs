using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player from code, as standard input would, on a fresh install, and keeps what it
/// prints.
/// </summary>
public sealed class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Play(params string[] commands)
	{
		Console.SetOut(output);
		PlayerPrefs.values.Clear();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Soomla.Store.SoomlaStore.SetPaying(false);
		Engine.quit = false;
		Engine.Load("Empty", () => { });
		Run(commands);
	}

	int lastRun;

	public string Output { get { return output.ToString(); } }

	/// <summary>What the last call to Run printed.</summary>
	public string Printed { get { return Output.Substring(lastRun); } }

	public Play Run(params string[] commands)
	{
		lastRun = output.GetStringBuilder().Length;
		foreach (string command in commands) Player.Run(command);
		return this;
	}

	/// <summary>Makes an object as a scene would hold it.</summary>
	public static GameObject Place(string name, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(string name) { return Get<Renderer>(name).enabled; }

	public static bool Active(string name) { return Get<tk2dButton>(name).enabled; }

	public static void AssertNextShownOnce()
	{
		Xunit.Assert.True(Shown("nextBtn") && Active("nextBtn"));
		Xunit.Assert.Single(GameObject.Find("nextBtn").components.OfType<ButtonEffect>());
	}

	public void Dispose()
	{
		Player.Run("release");
		Console.SetOut(console);
	}
}
