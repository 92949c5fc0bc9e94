// Stand-in for Unity 4's runtime services the scripts call: coroutines and yields, Time, Debug,
// Screen, Application, PlayerPrefs (a plain text file), Input, GUILayout and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private readonly List<Coroutine> waiters = new List<Coroutine>();
		private object waitingFor;
		private int yieldFrame;
		private float resumeTime;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		/// <summary>null resumes next frame, WaitForSeconds after that much scaled time, an AsyncOperation when done; a Coroutine wakes its waiters as it ends.</summary>
		internal bool Ready()
		{
			if (done || waitingFor is Coroutine || Engine.Frame <= yieldFrame) return false;
			if (waitingFor is WaitForSeconds) return Engine.time >= resumeTime;
			if (waitingFor is AsyncOperation op) return op.isDone;
			return true;
		}

		internal void Advance()
		{
			while (!done)
			{
				bool more;
				try { more = routine.MoveNext(); }
				catch (Exception e) { Engine.Report(owner.GetType().Name + " coroutine", e); more = false; }
				if (done) return;
				if (!more) { Finish(); return; }
				waitingFor = routine.Current;
				yieldFrame = Engine.Frame;
				if (waitingFor is WaitForSeconds w) resumeTime = Engine.time + w.seconds;
				else if (waitingFor is Coroutine other)
				{
					if (!other.done) { other.waiters.Add(this); return; }
					continue;
				}
				return;
			}
		}

		private void Finish()
		{
			done = true;
			Engine.Finished(this);
			foreach (Coroutine w in waiters.ToArray())
			{
				w.waitingFor = null;
				if (!w.done) w.Advance();
			}
		}

		internal void Stop() { done = true; Engine.Finished(this); }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal readonly string scene;
		internal AsyncOperation(string scene) { this.scene = scene; }

		public bool isDone { get; internal set; }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime * Engine.timeScale; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
		public static float realtimeSinceStartup { get { return Engine.realtime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static int sleepTimeout { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// Width and height change at once and fullscreen is ignored in this stub, while Unity
			// applies a resolution switch only after the current frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum ThreadPriority { High = 4 }

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static ThreadPriority backgroundLoadingPriority { get; set; }

		public static void Quit()
		{
			if (Engine.QuitRequested) return;
			Engine.QuitRequested = true;
			Engine.Write("Application.Quit");
			Engine.Broadcast("OnApplicationQuit", null);
		}

		/// <summary>Loads at the end of the frame: every object not kept with DontDestroyOnLoad goes.</summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		/// <summary>Finishes at the end of a frame once allowSceneActivation is true.</summary>
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevelAsync(name); }
	}

	/// <summary>Integer preferences kept in a text file (PLAYERPREFS_PATH, default PlayerPrefs.txt); Save writes it.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.LastIndexOf('=');
						int v;
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out v)) values[line.Substring(0, eq)] = v;
					}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static int GetInt(string key)
		{
			int v;
			return Values.TryGetValue(key, out v) ? v : 0;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { Escape = 27, LeftControl = 306 }

	public struct Touch
	{
		private readonly int m_fingerId;
		private readonly Vector2 m_position;
		private readonly TouchPhase m_phase;

		internal Touch(int fingerId, Vector2 position, TouchPhase phase) { m_fingerId = fingerId; m_position = position; m_phase = phase; }

		public int fingerId { get { return m_fingerId; } }
		public Vector2 position { get { return m_position; } }
		public TouchPhase phase { get { return m_phase; } }
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public sealed class GUILayoutOption { }

	public class GUI
	{
		public delegate void WindowFunction(int id);
	}

	/// <summary>Keeps the window titles and labels drawn this frame in Engine.GuiLabels.</summary>
	public class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { Engine.GuiLabels.Add(text); }

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			Engine.GuiLabels.Add(text);
			func(id);
			return screenRect;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
