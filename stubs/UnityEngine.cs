// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts and
// the example host call. Nothing is drawn; the host drives frames through Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => default;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	/// <summary>Only a rotation about z matters in this 2D game, so it is kept as Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		/// <summary>
		/// Here, default means zero angles, so identity works. In Unity, Quaternion holds x, y, z
		/// and w, and identity is (0, 0, 0, 1), not the default.
		/// </summary>
		public static Quaternion identity => default;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
	}

	public enum Space { World, Self }

	public enum SystemLanguage { English, Russian }

	public static class Mathf
	{
		public static float Ceil(float f) => MathF.Ceiling(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
		/// <summary>
		/// This stub never returns the maximum, since NextDouble stays below 1; Unity's float Range
		/// can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	/// <summary>A player's log: standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine("warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
		internal static float unscaled;
	}

	public static class Input
	{
		internal static bool tapped;
		public static Vector3 mousePosition;
		/// <summary>
		/// This stub reports only button 0, and only on a frame that had a tap; Unity also reports
		/// buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => tapped && button == 0;
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static object requested;
		internal static bool quit;
		public static void LoadLevel(int index) => requested = index;
		public static void LoadLevel(string name) => requested = name;
		public static void Quit() { quit = true; Console.WriteLine("quit"); }
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
	}

	/// <summary>Ints by key, written through to one file, a line "key value" each.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			ints = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			// This stub rewrites the whole file on each SetInt; Unity keeps the values in memory
			// until PlayerPrefs.Save or quitting.
			File.WriteAllLines(file, ints.Select(p => p.Key + " " + p.Value));
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool alive => !destroyed;

		public static bool operator ==(Object a, Object b) => a is null || !a.alive ? b is null || !b.alive : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object o, float t = 0) => Engine.destroys.Add((o, Time.time + t));
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			Engine.objects.Add(this);
		}

		/// <summary>
		/// This stub matches only whole names; Unity's Find also takes a path such as
		/// "menus/main/play".
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Engine.Born(c);
			Engine.Flush();
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public void BroadcastMessage(string method, object argument = null)
		{
			var scripts = Tree().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			if (scripts.Count(s => Engine.Call(s, method, argument)) == 0)
				Debug.LogError("BroadcastMessage " + method + " has no receiver!");
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool started;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		internal override bool alive => !destroyed && owner.alive;
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public void BroadcastMessage(string method, object argument = null) => owner.BroadcastMessage(method, argument);
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component { }

	/// <summary>Position, z rotation and scale are local to the parent; world values follow from the parents.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition, localScale = Vector3.one;
		Vector3 angles;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localEulerAngles { get => angles; set => angles = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360); }
		public Vector3 eulerAngles
		{
			get => new Vector3(angles.x, angles.y, ((up?.eulerAngles.z ?? 0) + angles.z) % 360);
			set => localEulerAngles = new Vector3(value.x, value.y, value.z - (up?.eulerAngles.z ?? 0));
		}
		public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }
		public Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + Turn(Vector3.Scale(localPosition, up.lossyScale), up.eulerAngles.z);
			set
			{
				if (up == null) { localPosition = value; return; }
				var d = Turn(value - up.position, -up.eulerAngles.z);
				var s = up.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => up;
			set
			{
				var p = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = p;
			}
		}

		public void Translate(Vector3 v, Space space = Space.Self) => position += space == Space.World ? v : Turn(v, eulerAngles.z);
		public void Rotate(Vector3 euler) => localEulerAngles += euler;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		static Vector3 Turn(Vector3 v, float degrees)
		{
			float r = degrees * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1);
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Plays its clip for the clip's length in unscaled seconds; nothing is heard.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		float end;
		public bool isPlaying => Time.unscaled < end;
		public void Play() => end = Time.unscaled + (clip?.length ?? 0);
	}

	/// <summary>Screen points are world units from the camera's centre.</summary>
	public class Camera : Component
	{
		/// <summary>
		/// This stub returns the first live object with a Camera, whatever its tag; Unity's
		/// Camera.main is the enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public Vector3 ScreenToWorldPoint(Vector3 point) => transform.position + point;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		internal float Width => size.x * Math.Abs(transform.lossyScale.x);
		internal float Height => size.y * Math.Abs(transform.lossyScale.y);
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit2D
	{
		public Transform transform;
		public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
	}

	public static class Physics2D
	{
		public static Vector2 gravity;

		/// <summary>Only point queries: the box under the point that is nearest the camera (smallest z).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D
		{
			transform = Engine.Boxes().Where(b => Math.Abs(origin.x - b.transform.position.x) <= b.Width / 2 && Math.Abs(origin.y - b.transform.position.y) <= b.Height / 2)
				.OrderBy(b => b.transform.position.z).FirstOrDefault()?.transform
		};
	}
}
