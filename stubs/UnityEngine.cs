// Stand-in for the Unity engine (namespace UnityEngine), not the engine: the objects, components,
// messages, coroutines, frame loop and scene loading that the game's scripts call, with the Unity
// behaviour that they rely on. Engine is the part that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the parts of UnityEngine that the scripts call and runs them from Engine, one frame
	/// of 1/60 s per Frame call. Nothing is drawn or heard: sounds, logs, quits and URLs become
	/// lines in Engine.m_listOutput for the host to print.
	/// </summary>
	public class Object
	{
		internal bool m_bDestroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_bDestroyed; }
		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Destroys at once, unlike Unity, which destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) { if (obj != null) Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj) { ((obj as GameObject) ?? ((Component)obj).gameObject).m_bKeep = true; }
		/// <summary>
		/// Accepts only a GameObject, and a component throws on the cast, unlike Unity, which also
		/// clones components.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
		public static Object FindObjectOfType(Type type)
		{
			return Engine.Objects(true).SelectMany(go => go.m_listComponent).FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_listComponent = new List<Component>();
		internal bool m_bKeep;
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { m_GameObject = this };
			Engine.m_listRoot.Add(this);
		}

		public void SetActive(bool value)
		{
			bool bWas = activeInHierarchy;
			activeSelf = value;
			if (bWas != activeInHierarchy)
				Engine.Activate(this, value);
		}

		public T GetComponent<T>() { return m_listComponent.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { m_GameObject = this };
			m_listComponent.Add(c);
			// During a scene load Awake is held back until the load activates the scene, unlike
			// Unity, where AddComponent always wakes an active object at once.
			if (c is MonoBehaviour mb && activeInHierarchy && !Engine.m_bLoading)
				Engine.Wake(mb);
			return c;
		}
		public T[] GetComponentsInChildren<T>() { return Engine.Tree(this, true).SelectMany(go => go.m_listComponent.OfType<T>()).ToArray(); }
		public static GameObject Find(string name) { return Engine.Objects(true).FirstOrDefault(go => go.name == name); }
		public void SendMessage(string methodName, object value = null)
		{
			// A message with no receiver is silently dropped, unlike Unity's default, which logs
			// an error.
			foreach (MonoBehaviour mb in m_listComponent.OfType<MonoBehaviour>().ToList())
				Engine.Send(mb, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken, m_bStarted;

		public void Invoke(string methodName, float time) { Engine.m_listInvoke.Add(new Engine.Routine { m_Owner = this, m_strName = methodName, m_fWake = Time.time + time }); }
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine, null); }
		public void StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Engine.Method(GetType(), methodName);
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Engine.Convert(value, ps[0].ParameterType) };
			Engine.Run(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(string methodName) { Engine.Stop(r => r.m_Owner == this && r.m_strName == methodName); }
	}

	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_listChild = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				// Only the local values are kept, unlike Unity's parent setter, which keeps the
				// world position.
				if (m_Parent == null) Engine.m_listRoot.Remove(gameObject); else m_Parent.m_listChild.Remove(this);
				m_Parent = value;
				if (value == null) Engine.m_listRoot.Add(gameObject); else value.m_listChild.Add(this);
			}
		}
		public Transform Find(string name) { return m_listChild.FirstOrDefault(t => t.name == name); }
		public int childCount { get { return m_listChild.Count; } }
		public Transform GetChild(int index) { return m_listChild[index]; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	/// <summary>Holds Euler angles only: the game sets rotations, it never combines them.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 v) { return new Quaternion { eulerAngles = v }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		/// <summary>
		/// Prints four integers from 0 to 255, unlike Unity, which prints RGBA with fractions.
		/// </summary>
		public override string ToString() { return string.Format("{0},{1},{2},{3}", (int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255), (int)Math.Round(a * 255)); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	public enum RuntimePlatform { Android }
	public enum SystemLanguage { English, Korean }
	public enum KeyCode { A, Escape }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English;
		public static string persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "numberquiz");
		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadLevel(string name) { Engine.m_strNextLevel = name; }
		public static void Quit() { Engine.m_bQuit = true; Engine.Print("Application.Quit"); }
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> m_setDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return m_setDown.Contains(key); }
	}

	public class TextAsset : Object { public string text { get; internal set; } }

	public static class Resources
	{
		/// <summary>Reads the file of that name, any extension, under Resources beside the build.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Only a TextAsset can load, and any other type gives null, unlike Unity, which loads
			// any asset type.
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild = false;
		public static void Log(object message) { Engine.Print(Convert.ToString(message)); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public void Play() { Engine.Print(string.Format("sound {0}: plays {1} (volume {2})", name, clip == null ? "nothing" : clip.name, volume)); }
		public void Stop() { Engine.Print(string.Format("sound {0}: stops", name)); }
		public void PlayOneShot(AudioClip clip) { Engine.Print(string.Format("sound {0}: one shot {1} (volume {2})", name, clip.name, volume)); }
	}

	public class WaitForSeconds
	{
		internal readonly float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}

	/// <summary>Keeps its values in a file in persistentDataPath, read when that path is first used.</summary>
	public static class PlayerPrefs
	{
		internal static string s_strFile;
		static Dictionary<string, string> s_dicValue;

		static Dictionary<string, string> Values()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (file != s_strFile)
			{
				s_strFile = file;
				s_dicValue = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
			return s_dicValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Values().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { Values()[key] = value.ToString(); }
		public static void Save()
		{
			Dictionary<string, string> values = Values();
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(s_strFile, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();
		/// <summary>max is excluded, as in Unity's int Range.</summary>
		public static int Range(int min, int max) { return s_Random.Next(min, max); }
	}

	/// <summary>The engine's part that the host drives: objects, frames, messages and scene loads.</summary>
	public static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour m_Owner;
			internal string m_strName;
			internal IEnumerator m_Routine;
			internal float m_fWake;
			internal int m_nFrame;
		}

		internal static readonly List<GameObject> m_listRoot = new List<GameObject>();
		internal static readonly List<Routine> m_listRoutine = new List<Routine>();
		internal static readonly List<Routine> m_listInvoke = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> s_dicMethod = new Dictionary<(Type, string), MethodInfo>();
		internal static bool m_bLoading;
		internal static string m_strNextLevel;
		public static bool m_bQuit;
		internal static int m_nFrame;
		public static readonly List<string> m_listOutput = new List<string>();
		/// <summary>The scene builders, by level name.</summary>
		public static readonly Dictionary<string, Action> m_dicScene = new Dictionary<string, Action>();

		public static void Print(string line) { m_listOutput.Add(line); }

		/// <summary>Ends every object and starts afresh, as a new run of the program would.</summary>
		public static void Reset()
		{
			foreach (GameObject go in m_listRoot.ToList()) Destroy(go);
			m_listRoutine.Clear();
			m_listInvoke.Clear();
			m_listOutput.Clear();
			Input.m_setDown.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			m_nFrame = 0;
			m_bQuit = false;
			m_strNextLevel = null;
			PlayerPrefs.s_strFile = null;
			Application.loadedLevelName = "";
		}

		/// <summary>Replaces every object not kept with the named scene, then wakes what is active.</summary>
		public static void LoadLevel(string level)
		{
			foreach (GameObject go in m_listRoot.Where(go => !go.m_bKeep).ToList()) Destroy(go);
			Application.loadedLevelName = level;
			m_bLoading = true;
			m_dicScene[level]();
			m_bLoading = false;
			foreach (GameObject go in m_listRoot.ToList().Where(go => go.activeSelf && !go.m_bKeep)) Activate(go, true);
		}

		/// <summary>One frame: Start, Update, due Invokes, due coroutines, then a pending level load.</summary>
		public static void Frame(params KeyCode[] keysDown)
		{
			m_nFrame++;
			Input.m_setDown.UnionWith(keysDown);
			// Every frame lasts exactly 1/60 s scaled by timeScale, unlike Unity, where deltaTime
			// is measured.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours().Where(b => !b.m_bStarted).ToList())
				if (Live(mb)) { mb.m_bStarted = true; Send(mb, "Start", null); }
			foreach (MonoBehaviour mb in Behaviours().ToList())
				if (Live(mb) && mb.m_bStarted) Send(mb, "Update", null);
			foreach (Routine r in m_listInvoke.Where(r => r.m_fWake <= Time.time).ToList())
			{
				m_listInvoke.Remove(r);
				Send(r.m_Owner, r.m_strName, null);
			}
			foreach (Routine r in m_listRoutine.Where(r => r.m_nFrame < m_nFrame && r.m_fWake <= Time.time).ToList())
				if (m_listRoutine.Contains(r)) Step(r);
			Input.m_setDown.Clear();
			if (m_strNextLevel != null)
			{
				string level = m_strNextLevel;
				m_strNextLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>Sends a message to every behaviour of every active object, as Unity sends focus changes.</summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (MonoBehaviour mb in Behaviours().ToList()) Send(mb, methodName, value);
		}

		static bool Live(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static IEnumerable<GameObject> Tree(GameObject go, bool bActiveOnly)
		{
			if (bActiveOnly && !go.activeSelf) yield break;
			yield return go;
			foreach (Transform child in go.transform.m_listChild.ToList())
				foreach (GameObject g in Tree(child.gameObject, bActiveOnly)) yield return g;
		}

		public static IEnumerable<GameObject> Objects(bool bActiveOnly)
		{
			return m_listRoot.ToList().SelectMany(go => Tree(go, bActiveOnly));
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Objects(true).SelectMany(go => go.m_listComponent.OfType<MonoBehaviour>()).Where(mb => mb.enabled);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!s_dicMethod.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				s_dicMethod[(type, name)] = m;
			}
			return m;
		}

		internal static object Convert(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Calls the method of that name, private ones too; an exception is printed, as Unity logs it.</summary>
		internal static void Send(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo m = Method(mb.GetType(), methodName);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			try { m.Invoke(mb, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) }); }
			catch (TargetInvocationException e) { Print("Exception: " + e.InnerException); }
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_bAwoken) { mb.m_bAwoken = true; Send(mb, "Awake", null); }
			if (Live(mb)) Send(mb, "OnEnable", null);
		}

		/// <summary>Activation wakes the behaviours below; deactivation ends their coroutines.</summary>
		internal static void Activate(GameObject go, bool bActive)
		{
			foreach (GameObject g in go.transform.m_listChild.SelectMany(t => Tree(t.gameObject, true)).Prepend(go).ToList())
				foreach (MonoBehaviour mb in g.m_listComponent.OfType<MonoBehaviour>().ToList())
					if (bActive) Wake(mb); else Stop(r => r.m_Owner == mb);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Routine r = new Routine { m_Owner = owner, m_strName = name, m_Routine = routine };
			m_listRoutine.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool bMore;
			try { bMore = r.m_Routine.MoveNext(); }
			catch (Exception e) { Print("Exception: " + e); bMore = false; }
			if (!bMore) { m_listRoutine.Remove(r); return; }
			r.m_nFrame = m_nFrame;
			r.m_fWake = r.m_Routine.Current is WaitForSeconds w ? Time.time + w.m_fSeconds : 0f;
		}

		internal static void Stop(Predicate<Routine> match) { m_listRoutine.RemoveAll(match); }

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go, false).ToList())
				{
					g.m_bDestroyed = true;
					g.m_listComponent.ToList().ForEach(c => Destroy(c));
				}
				go.transform.parent = null;
				m_listRoot.Remove(go);
			}
			else if (obj is Component c)
			{
				c.m_bDestroyed = true;
				c.gameObject.m_listComponent.Remove(c);
				m_listRoutine.RemoveAll(r => r.m_Owner == c);
				m_listInvoke.RemoveAll(r => r.m_Owner == c);
			}
		}

		/// <summary>Copies the object with its children and components; references inside the copy point into it.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object n))
							f.SetValue(c, n);
			if (copy.activeSelf) Activate(copy, true);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name) { activeSelf = original.activeSelf };
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (Component c in original.m_listComponent)
			{
				Component copy = (Component)c.Copy();
				copy.m_GameObject = go;
				if (copy is MonoBehaviour mb) mb.m_bAwoken = mb.m_bStarted = false;
				go.m_listComponent.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.m_listChild) CloneTree(child.gameObject, go.transform, map);
			return go;
		}
	}
}
