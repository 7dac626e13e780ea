using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: empty settings, a fresh engine and the example's scenes, played through the host's commands.</summary>
public abstract class Play : IDisposable
{
	readonly string settings = Path.GetTempFileName();
	protected readonly StringWriter output = new StringWriter(), log = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Console.SetError(log);
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Engine.Reset(settings);
		UnityEngine.Random.InitState(1);
	}

	public void Dispose() => File.Delete(settings);

	/// <summary>Starts from a scene (by index) with the settings saved so far, then runs the commands.</summary>
	protected void Start(int scene, params string[] commands)
	{
		Host.Start(settings, scene + "");
		Run(commands);
	}

	/// <summary>The level scene as a player reaches it: boot, the menu, then play (about 0.9 s into the level).</summary>
	protected void PlayLevel() => Start(0, "wait 0.1", "tap play", "wait 2");

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Run(command);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);
	protected static Vector3 Position(string name) => Find(name).transform.position;

	/// <summary>Puts one of Gener's elements into the level, dy above the hero, mirrored when flip.</summary>
	protected static GameObject Place(int element, float dy, bool flip = false)
	{
		var gener = Find("GENERATION").GetComponent<Gener>();
		var placed = UnityEngine.Object.Instantiate(gener.Elements[element], Position("hero") + Vector3.up * dy, Quaternion.identity);
		placed.transform.position = new Vector3(0, placed.transform.position.y, 0);
		placed.transform.localScale = new Vector3(flip ? -1 : 1, 1, 1);
		return placed;
	}
}
