/*
 * Runs the game headlessly from text commands. Main makes the settings folder and calls Start,
 * which resets Engine, sets gravity, registers the scenes and loads the first one. Each line from
 * standard input then goes to Run until the game quits or input ends. Run either advances time in
 * whole frames of FrameLength or prints the state of live objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The engine's part: the project's settings, the scenes, frames of 1/60 s and the player's commands.
/// </summary>
public static class Host
{
	public const float FrameLength = 1 / 60f;

	public static string SettingsFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "arcade", "playerprefs.txt");

	public static void Main(string[] args)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
		Start(SettingsFile, args.FirstOrDefault() ?? "0");
		// Six frames (0.1 × 60), so the first scene's scripts get Start and Update before any
		// command is read.
		Run("wait 0.1");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>A fresh engine with the project's settings, started from a scene given by index or name.</summary>
	public static void Start(string settingsFile, string scene)
	{
		Engine.Reset(settingsFile);
		// Gravity points along +x, so bodies fall toward the right rather than down.
		Physics2D.gravity = new Vector2(9.81f, 0);
		Scenes.Register();
		// A number loads by index: argument "1" loads index 1, the menu, not the scene named "1".
		Engine.Load(int.TryParse(scene, out var index) ? index : scene);
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var rest = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			// Only exactly three words with a numeric second one make a point tap; "tap 1 2 3"
			// falls through to the next case and looks for an object named "1 2 3".
			case "tap" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x):
				Engine.Frame(FrameLength, new Vector3(x, Number(words[2]), 0));
				break;
			case "tap":
				Tap(rest);
				break;
			case "wait":
				// The frame count is rounded: "wait 0.5" gives 30 frames, and the loop stops early
				// once the game quits.
				for (int i = (int)Math.Round(Number(rest) / FrameLength); i > 0 && !Engine.quit; i--)
					Engine.Frame(FrameLength);
				break;
			case "ad":
				Advertisement.nextResult = Enum.Parse<ShowResult>(rest, true);
				break;
			case "show" when rest == "":
				Console.WriteLine("scene " + Application.loadedLevel + " " + Engine.sceneName);
				foreach (var g in Engine.objects.Where(g => g.GetComponent<TextMesh>() != null))
					Console.WriteLine(PathOf(g) + ": " + g.GetComponent<TextMesh>().text);
				break;
			case "show":
				var o = GameObject.Find(rest);
				Console.WriteLine(o == null ? "no " + rest : PathOf(o) + ": tag " + o.tag + ", position " + o.transform.position
					+ ", scale " + o.transform.localScale + ", colour " + o.GetComponent<SpriteRenderer>()?.color);
				break;
			default:
				Console.WriteLine("commands: tap NAME, tap X Y, wait SECONDS, ad finished|skipped|failed, show, show NAME");
				break;
		}
	}

	/// <summary>A tap at the screen point over the live object of that name nearest the camera's centre.</summary>
	static void Tap(string name)
	{
		var centre = Camera.main?.transform.position ?? Vector3.zero;
		// Only x and y count toward the distance, since each object's z is replaced by the
		// camera's.
		var target = Engine.objects.Where(g => g.name == name)
			.OrderBy(g => Vector3.Distance(new Vector3(g.transform.position.x, g.transform.position.y, centre.z), centre)).FirstOrDefault();
		if (target == null)
			Console.WriteLine("no " + name);
		else
			Engine.Frame(FrameLength, new Vector3(target.transform.position.x - centre.x, target.transform.position.y - centre.y, 0));
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static string PathOf(GameObject g) => (g.transform.parent == null ? "" : PathOf(g.transform.parent.gameObject) + "/") + g.name;
}
