// Stand-in for the Unity engine's player loop: scenes, the life cycle of scripts, frames, destroys and
// 2D boxes. The host (example/) registers the scenes and calls Frame; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The live objects of the loaded scene and those it kept; prefabs are not among them.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object target, float time)> destroys = new List<(Object, float)>();
		static List<Component> born = new List<Component>();
		static bool building;
		static List<(int index, string name, Action build)> scenes = new List<(int, string, Action)>();
		static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static bool quit => Application.quit;
		public static string sceneName;

		/// <summary>A fresh engine: no objects, no scenes, time 0, settings read from prefsFile.</summary>
		public static void Reset(string prefsFile)
		{
			objects.Clear();
			destroys.Clear();
			born.Clear();
			scenes.Clear();
			contacts.Clear();
			Time.time = Time.unscaled = 0;
			Time.timeScale = 1;
			Application.quit = false;
			Application.requested = null;
			PlayerPrefs.Open(prefsFile);
			Advertisements.Advertisement.Reset();
		}

		public static void Scene(int index, string name, Action build) => scenes.Add((index, name, build));

		/// <summary>Takes a tree out of the scene: it is not found nor updated, and scene loads keep it.</summary>
		public static GameObject Prefab(GameObject g)
		{
			foreach (var o in g.Tree()) objects.Remove(o);
			return g;
		}

		/// <summary>Loads a scene by index (int) or name (string) at once.</summary>
		public static void Load(object key)
		{
			var scene = scenes.First(s => key is int i ? s.index == i : s.name == (string)key);
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
			contacts.Clear();
			Application.loadedLevel = scene.index;
			sceneName = scene.name;
			Console.WriteLine("load " + scene.index + " " + scene.name);
			building = true;
			scene.build();
			building = false;
			Flush();
		}

		/// <summary>One frame: the tap, physics, Start and Update, the destroys that are due, a scene load.</summary>
		public static void Frame(float length, Vector3? tap = null)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaled += length;
			Input.tapped = tap != null;
			Input.mousePosition = tap ?? Input.mousePosition;
			Physics();
			var scripts = objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach (var s in scripts) Call(s, "Update");
			var due = destroys.Where(d => d.time <= Time.time).ToList();
			destroys.RemoveAll(due.Contains);
			foreach (var d in due) Kill(d.target);
			Input.tapped = false;
			if (Application.requested is object key)
			{
				Application.requested = null;
				Load(key);
			}
		}

		/// <summary>Calls a script's method by name, whatever its access; false when it has none. A fault is logged.</summary>
		internal static bool Call(Component script, string name, object argument = null)
		{
			var key = (script.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (Exception e)
			{
				Debug.LogError(e.InnerException ?? e);
			}
			return true;
		}

		internal static void Born(Component c)
		{
			if (c is MonoBehaviour) born.Add(c);
		}

		/// <summary>Main and then Awake for the scripts that came into being, unless a scene or copy is still being built.</summary>
		internal static void Flush()
		{
			while (!building && born.Count > 0)
			{
				var list = born.ToList();
				born.Clear();
				foreach (var s in list.Where(s => objects.Contains(s.gameObject)))
				{
					Call(s, "Main");
					Call(s, "Awake");
				}
			}
		}

		/// <summary>Copies a tree with its components' field values; references into the tree point into the copy.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var outer = building;
			building = true;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = Copy(original, null, map);
			copy.name += "(Clone)";
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && map.TryGetValue(v, out var mapped))
							f.SetValue(c, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			building = outer;
			Flush();
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(g.name) { tag = g.tag };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localEulerAngles = g.transform.localEulerAngles;
			copy.transform.localScale = g.transform.localScale;
			foreach (var c in g.components)
			{
				var k = c.Copy();
				k.started = false;
				copy.components.Add(k);
				map[c] = k;
				Born(k);
			}
			foreach (var child in g.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Kill(Object o)
		{
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			if (o is GameObject g && !g.destroyed)
			{
				foreach (var d in g.Tree().ToList())
				{
					d.destroyed = true;
					objects.Remove(d);
				}
				g.transform.parent?.children.Remove(g.transform);
			}
		}

		internal static IEnumerable<BoxCollider2D> Boxes() => objects.Select(g => g.GetComponent<BoxCollider2D>()).Where(b => b != null);

		/// <summary>
		/// Bodies fall by gravity and are pushed out of boxes that have no body, along the axis of the
		/// smaller overlap; OnCollisionEnter2D goes to both objects when two boxes start to touch.
		/// </summary>
		static void Physics()
		{
			const float touch = 0.001f;
			var boxes = Boxes().ToList();
			foreach (var body in objects.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
			{
				var t = body.transform;
				var dt = Time.deltaTime;
				body.velocity = new Vector2(body.velocity.x + Physics2D.gravity.x * dt, body.velocity.y + Physics2D.gravity.y * dt);
				t.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
				var box = body.GetComponent<BoxCollider2D>();
				if (box == null) continue;
				foreach (var other in boxes.Where(b => b.gameObject != body.gameObject))
				{
					var dx = t.position.x - other.transform.position.x;
					var dy = t.position.y - other.transform.position.y;
					var ox = (box.Width + other.Width) / 2 - Math.Abs(dx);
					var oy = (box.Height + other.Height) / 2 - Math.Abs(dy);
					var pair = (body.gameObject, other.gameObject);
					if (ox <= -touch || oy <= -touch)
					{
						contacts.Remove(pair);
						continue;
					}
					if (other.GetComponent<Rigidbody2D>() == null && ox > 0 && oy > 0)
					{
						if (ox < oy)
						{
							t.position += new Vector3(Math.Sign(dx) * ox, 0, 0);
							body.velocity.x = 0;
						}
						else
						{
							t.position += new Vector3(0, Math.Sign(dy) * oy, 0);
							body.velocity.y = 0;
						}
					}
					if (contacts.Add(pair))
						foreach (var (self, hit) in new[] { pair, (other.gameObject, body.gameObject) })
							foreach (var s in self.components.OfType<MonoBehaviour>().ToList())
								Call(s, "OnCollisionEnter2D", new Collision2D { gameObject = hit });
				}
			}
		}
	}
}
