// Stand-in for the Unity engine's player loop, time, input, application, scene loading and console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine stand-in: runs frames, presses keys, clicks GUI buttons and holds the build's scene list.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(MonoBehaviour owner, string name, double time)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static List<(Object obj, double time)> destroys = new List<(Object, double)>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static HashSet<string> clicks = new HashSet<string>();
		internal static int frame;
		internal static double time, fixedTime, levelStart;

		public static readonly List<string> Scenes = new List<string>();
		public static readonly List<string> Logs = new List<string>();
		public static bool HasQuit;
		public static string OpenedURL;

		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); }
		public static void Click(string buttonText) { clicks.Add(buttonText); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02f); i > 0 && !HasQuit; i--)
				Step();
		}

		public static void Step()
		{
			frame++;
			time += Time.deltaTime;
			foreach (AsyncOperation op in loads.ToArray())
				op.Complete();
			// Awake waits for the next Step here, whereas Unity calls it as soon as a component is
			// added to an active object.
			foreach (MonoBehaviour m in Behaviours())
				if (!m.awoken && m.gameObject.activeInHierarchy) { m.awoken = true; m.Send("Awake"); }
			foreach (MonoBehaviour m in Behaviours())
				if (m.awoken && !m.started && m.enabled && m.gameObject.activeInHierarchy) { m.started = true; m.Send("Start"); }
			foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>())
				a.Advance();
			// One fixed step per frame, adding a full 0.02 to fixedTime whatever timeScale is;
			// Unity runs as many fixed steps as scaled time needs.
			if (Time.timeScale > 0)
			{
				fixedTime += 0.02;
				Call("FixedUpdate");
				Contacts();
			}
			Call("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c)) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.ready()) c.Resume();
			}
			foreach (var i in invokes.ToArray())
				if (i.time <= time + 1e-6) { invokes.Remove(i); if (i.owner) i.owner.Send(i.name); }
			Call("LateUpdate");
			Call("OnGUI");
			clicks.Clear();
			foreach (var d in destroys.ToArray())
				if (d.time <= time + 1e-6) { destroys.Remove(d); Kill(d.obj); }
			down.Clear();
		}

		/// <summary>
		/// Empties the scene and puts time, input, level and the stand-in's statics back to their start.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g, false);
			coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear(); contacts.Clear();
			held.Clear(); down.Clear(); clicks.Clear(); Scenes.Clear(); Logs.Clear();
			frame = 0; time = fixedTime = levelStart = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
			Application.platform = RuntimePlatform.Android;
			Application.targetFrameRate = -1;
			HasQuit = false;
			OpenedURL = null;
			RenderSettings.fog = false;
			AudioListener.pause = false;
			EventSystems.EventSystem.current = null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour m in Behaviours())
				if (m && m.started && m.enabled && m.gameObject.activeInHierarchy) m.Send(message);
		}

		internal static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour m in Behaviours())
				if (m && m.gameObject.activeInHierarchy) m.Send(message, args);
		}

		static void Contacts()
		{
			var cols = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).OrderBy(c => c.id).ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Trigger pairs need no Rigidbody and get no OnTriggerStay, unlike Unity, which needs
			// a Rigidbody on one side and sends Stay each step.
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].gameObject != cols[j].gameObject && cols[i].Overlaps(cols[j]))
						now.Add((cols[i], cols[j]));
			foreach (var p in now.Except(contacts).ToList())
				Touch("OnTriggerEnter", p.Item1, p.Item2);
			foreach (var p in contacts.Except(now).ToList())
				Touch("OnTriggerExit", p.Item1, p.Item2);
			contacts = now;
		}

		static void Touch(string message, Collider a, Collider b)
		{
			foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>())
				if (m && b) m.Send(message, b);
			foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>())
				if (m && a) m.Send(message, a);
		}

		static void Kill(Object o, bool message = true)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				if (message && c is MonoBehaviour mb && mb.awoken) mb.Send("OnDestroy");
				c.destroyed = true;
				return;
			}
			foreach (Transform child in g.transform.children.ToArray())
				Kill(child.gameObject, message);
			foreach (Component c in g.components.ToArray())
				Kill(c, message);
			g.destroyed = true;
			g.transform.parent?.children.Remove(g.transform);
			objects.Remove(g);
		}

		internal static void Write(string line)
		{
			Logs.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// Each frame is exactly 20 ms times timeScale; Unity measures each frame's real length.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float fixedTime { get { return (float)Engine.fixedTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelStart); } }
	}

	public enum KeyCode { Escape, Menu }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void Quit()
		{
			Engine.HasQuit = true;
			Engine.Broadcast("OnApplicationQuit");
		}

		public static void OpenURL(string url)
		{
			// Only logs and records the address; Unity opens it.
			Debug.Log("OpenURL: " + url);
			Engine.OpenedURL = url;
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.Scenes.IndexOf(name);
			if (index < 0)
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel(index);
		}

		/// <summary>
		/// Keeps every existing object and broadcasts OnLevelWasLoaded at once, whereas Unity first
		/// unloads the previous scene's objects.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = index < Engine.Scenes.Count ? Engine.Scenes[index] : null;
			Engine.levelStart = Engine.time;
			Engine.Broadcast("OnLevelWasLoaded", index);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation { level = index };
			Engine.loads.Add(op);
			return op;
		}
	}

	public class AsyncOperation
	{
		internal int level;
		public bool allowSceneActivation;
		public float progress;
		public bool isDone;

		/// <summary>
		/// Finishes on the next Step even with allowSceneActivation off; Unity then holds the load
		/// at progress 0.9.
		/// </summary>
		internal void Complete()
		{
			Engine.loads.Remove(this);
			Application.LoadLevel(level);
			progress = 1;
			isDone = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Write("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return Engine.clicks.Contains(text); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Application.LoadLevelAsync(sceneBuildIndex); }
	}
}
