// Stand-in for the Unity engine: the host part, used by the example and the tests. It keeps the
// registered scenes, the objects of the loaded scene, and runs one frame at a time: pending Awake,
// Start, a physics step, Update, OnGUI, destroys, and a pending level load. Render prints what the
// screen of the last frame shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>One frame's input: held keys by their engine names, mouse buttons, mouse position and GUI click in pixels from the top left, typed text.</summary>
	public class FrameInput
	{
		public HashSet<string> keys = new HashSet<string>();
		public HashSet<int> mouseButtons = new HashSet<int>();
		public Vector2 mouse = new Vector2(Screen.width / 2, Screen.height / 2);
		public Vector2? click;
		public string typed = "";
	}

	public static class Engine
	{
		/// <summary>Seconds of game time in one frame at timeScale 1.</summary>
		const float frameTime = 0.02f;
		public static int loadedLevel { get; private set; } = -1;

		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static List<GameObject> sceneObjects = new List<GameObject>();
		static List<Object> destroyQueue = new List<Object>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static int? pendingLevel;
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The live objects of the loaded scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> objects { get { return sceneObjects.Where(go => !go.destroyed).ToList(); } }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>Clears the scene and builds scene index; its scripts wake in the next frame.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in sceneObjects) MarkDestroyed(go);
			sceneObjects.Clear();
			contacts.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			Time.timeSinceLevelLoad = 0;
			loadedLevel = index;
			scenes[index]();
		}

		/// <summary>Keeps an object and its children out of the scene, to be cloned by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			sceneObjects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		internal static void Add(GameObject go) { sceneObjects.Add(go); }

		static bool Live(GameObject go) { return !go.destroyed && !go.isPrefab && go.activeInHierarchy; }

		internal static IEnumerable<Collider> LiveColliders()
		{
			foreach (GameObject go in sceneObjects.ToList())
			{
				if (!Live(go)) continue;
				Collider c = go.collider;
				if (c != null) yield return c;
			}
		}

		/// <summary>
		/// Clones the object and its children with their components: arrays are new, and references
		/// to anything in the original are pointed at its clone. Awake runs at once, Start before
		/// the clone's first Update.
		/// </summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject root = Clone(original, map, made);
			foreach (GameObject go in made)
			{
				foreach (Component c in go.components) Remap(c, map);
				sceneObjects.Add(go);
			}
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (GameObject go in made) Awake(go);
			return root;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject copy = new GameObject(original.name, false);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			map[original] = copy;
			made.Add(copy);
			foreach (Component c in original.components)
			{
				Component cc = (Component)c.CloneFields();
				map[c] = cc;
				copy.Attach(cc);
				if (cc is Behaviour b) b.awoken = false;
				if (cc is MonoBehaviour mb) mb.started = false;
			}
			copy.transform.children = new List<Transform>();
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = Clone(child.gameObject, map, made);
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object clone)) f.SetValue(c, clone);
					else if (value is Array array)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object ec)) copy.SetValue(ec, i);
						}
						f.SetValue(c, copy);
					}
					else if (value is HashSet<Collider>) f.SetValue(c, new HashSet<Collider>());
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>Calls the named message on every enabled script of the object; an exception is printed and the frame goes on.</summary>
		static void Send(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour mb) || !mb.enabled || mb.destroyed) continue;
				Call(mb, message, args);
			}
		}

		static void Call(MonoBehaviour mb, string message, object[] args)
		{
			Type type = mb.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				method = null;
				for (Type t = type; t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				messages[(type, message)] = method;
			}
			if (method == null) return;
			try { method.Invoke(mb, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		static void Awake(GameObject go)
		{
			if (!Live(go)) return;
			foreach (Component c in go.components.ToList())
			{
				if (c is Behaviour b && !b.awoken)
				{
					b.awoken = true;
					if (b is MonoBehaviour mb) Call(mb, "Awake", new object[0]);
					if (b is AudioSource a) a.Play();
				}
			}
		}

		/// <summary>Runs one frame with this input.</summary>
		public static void RunFrame(FrameInput input)
		{
			Input.before = Input.now;
			Input.now = input;
			Time.deltaTime = frameTime * Time.timeScale;

			List<GameObject> frame = sceneObjects.ToList();
			foreach (GameObject go in frame) Awake(go);
			foreach (GameObject go in frame)
			{
				if (!Live(go)) continue;
				foreach (Component c in go.components.ToList())
				{
					if (c is MonoBehaviour mb && mb.awoken && !mb.started && mb.enabled)
					{
						mb.started = true;
						Call(mb, "Start", new object[0]);
					}
				}
			}
			if (Time.timeScale > 0) PhysicsStep();
			foreach (GameObject go in frame)
			{
				if (!Live(go)) continue;
				foreach (Component c in go.components.ToList())
				{
					if (c is MonoBehaviour mb && mb.started && mb.enabled && !mb.destroyed) Call(mb, "Update", new object[0]);
				}
			}
			GUI.BeginFrame();
			foreach (GameObject go in sceneObjects.ToList())
			{
				if (Live(go)) Send(go, "OnGUI");
			}
			foreach (Object obj in destroyQueue.ToList())
			{
				if (obj is GameObject go)
				{
					if (go.transform.parent != null) go.transform.parent = null;
					MarkDestroyed(go);
				}
				else if (obj is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			sceneObjects.RemoveAll(go => go.destroyed);
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (pendingLevel.HasValue) LoadLevel(pendingLevel.Value);
		}

		/// <summary>
		/// Bodies are slowed by their drag and move by their velocity; overlapping colliders send
		/// OnTriggerEnter to both sides, or OnCollisionEnter and then OnCollisionStay when neither
		/// is a trigger and one has a rigidbody. Ignored pairs are skipped.
		/// </summary>
		static void PhysicsStep()
		{
			foreach (GameObject go in sceneObjects.ToList())
			{
				Rigidbody body = go.rigidbody;
				if (!Live(go) || body == null) continue;
				body.velocity *= Mathf.Max(1 - body.drag * Time.deltaTime, 0);
				go.transform.position += body.velocity * Time.deltaTime;
			}
			List<Collider> colliders = LiveColliders().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.destroyed || b.destroyed || a.ignored.Contains(b)) continue;
					Vector3 d = a.transform.position - b.transform.position;
					if (new Vector3(d.x, 0, d.z).magnitude >= a.radius + b.radius) continue;
					bool touching = contacts.Contains((a, b));
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (touching) continue;
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else if (a.rigidbody != null || b.rigidbody != null)
					{
						string message = touching ? "OnCollisionStay" : "OnCollisionEnter";
						Send(a.gameObject, message, new Collision { gameObject = b.gameObject });
						Send(b.gameObject, message, new Collision { gameObject = a.gameObject });
					}
				}
			}
			contacts = now;
		}

		/// <summary>The screen of the last frame: each GUI call with its rect, the GUIText texts, and the live objects at x, z.</summary>
		public static string Render()
		{
			StringBuilder s = new StringBuilder();
			s.AppendLine("== level " + loadedLevel + ", time " + Time.timeSinceLevelLoad.ToString("0.00") + " s ==");
			foreach (string line in GUI.drawn) s.AppendLine(line);
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				GUIText text = go.guiText;
				if (text != null) s.AppendLine("guitext \"" + text.text + "\"");
			}
			foreach (GameObject go in objects)
			{
				// bare markers (a transform alone) are left out
				if (go.activeInHierarchy && go.components.Count > 1) s.AppendLine("object " + go.name + " " + go.transform.position.x.ToString("0.0") + "," + go.transform.position.z.ToString("0.0"));
			}
			return s.ToString();
		}
	}
}
