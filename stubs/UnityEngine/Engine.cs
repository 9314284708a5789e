// Stand-in for Unity's player loop, GUI and services. The host (the example, the tests) registers
// levels, loads one, runs frames, clicks and reads what the last GUI pass drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		// Height of the flat ground that CharacterControllers stand on.
		public static float ground = float.MinValue;
		// The objects of the scene.
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int pendingLevel = -1;
		internal static double time;
		internal static bool clicking, clicked;
		internal static float clickX, clickY;
		// What the last GUI pass drew, one element a line.
		public static List<string> screen = new List<string>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wakeAt;
		}

		public static void RegisterLevel(int index, Action build)
		{
			levels[index] = build;
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject o in objects)
				o.inScene = false;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			levels[index]();
		}

		// Takes a built object out of the scene, to be copied by Instantiate.
		public static void MakePrefab(GameObject prefab)
		{
			foreach (GameObject o in objects.ToArray())
				for (Transform t = o.transform; t != null; t = t.parent)
					if (t == prefab.transform)
					{
						o.inScene = false;
						objects.Remove(o);
					}
		}

		// An object of the scene by name, active or not.
		public static GameObject Named(string name)
		{
			return objects.Find(o => o.name == name);
		}

		public static void Step(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--)
				Frame();
		}

		static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours(false))
				if (b.enabled && b.gameObject.live && !b.started)
				{
					b.started = true;
					var steps = Call(b, "Start") as IEnumerator;
					if (steps != null)
						StartCoroutine(b, steps);
				}
			List<MonoBehaviour> running = Behaviours(true);
			// FixedUpdate runs exactly once per frame here when timeScale is above zero, unlike
			// Unity, which runs it once per fixed timestep and so zero or several times in a
			// frame.
			if (Time.timeScale > 0)
				foreach (MonoBehaviour b in running)
					if (b.enabled && b.gameObject.live)
						Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in running)
				if (b.enabled && b.gameObject.live)
					Call(b, "Update");
			time += Time.deltaTime;
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gameObject.live)
					routines.Remove(r);
				else if (time >= r.wakeAt - 1e-6)
					Advance(r);
			GuiPass();
			EndOfFrame();
		}

		// A click at a GUI point (top-left origin): the first button that holds it is pressed, else
		// the GUITexture under it gets OnMouseUpAsButton.
		public static void Click(float x, float y)
		{
			clicking = true;
			clickX = x;
			clickY = y;
			GuiPass();
			clicking = false;
			if (!clicked)
				foreach (GUITexture t in Components<GUITexture>())
					if (t.enabled && t.pixelInset.Contains(x, y))
					{
						t.gameObject.SendMessage("OnMouseUpAsButton");
						break;
					}
			EndOfFrame();
		}

		static void GuiPass()
		{
			screen.Clear();
			clicked = false;
			foreach (MonoBehaviour b in Behaviours(true))
				if (b.enabled && b.gameObject.live)
					Call(b, "OnGUI");
			foreach (GUIText t in Components<GUIText>())
				if (t.enabled)
					Draw("guitext", new Rect(), t.text, t.color.ToString());
			foreach (GUITexture t in Components<GUITexture>())
				if (t.enabled)
					Draw("guitexture", t.pixelInset, null, Name(t.texture));
		}

		// Destroys what was marked and loads the pending level; a host event outside Step ends with it.
		public static void EndOfFrame()
		{
			foreach (Object o in doomed.ToArray())
			{
				var go = o as GameObject;
				if (go != null)
				{
					MakePrefab(go);
					go.transform.Attach(null);
				}
				else
					((Component)o).gameObject.components.Remove((Component)o);
			}
			doomed.Clear();
			if (pendingLevel >= 0)
			{
				int index = pendingLevel;
				pendingLevel = -1;
				LoadLevel(index);
			}
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			var found = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (b.started || !started)
					found.Add(b);
			return found;
		}

		static List<T> Components<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject o in objects.ToArray())
				if (o.live)
					foreach (Component c in o.components)
						if (c is T)
							found.Add((T)c);
			return found;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			var wait = r.steps.Current as WaitForSeconds;
			// Only WaitForSeconds delays a coroutine here; any other yielded value, an
			// AsyncOperation included, resumes it on the next frame, unlike Unity, which waits
			// until the operation is done.
			r.wakeAt = time + (wait != null ? wait.seconds : 0);
		}

		// Calls a method by name, private ones and those of base classes included, as Unity's
		// messages do; nothing when the component has none.
		internal static object Call(Component c, string name, params object[] args)
		{
			string key = c.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = c.GetType(); method == null && type != typeof(Component); type = type.BaseType)
					foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == args.Length)
							method = m;
				methods[key] = method;
			}
			try
			{
				return method == null ? null : method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		internal static void Draw(string kind, Rect rect, string text, string extra)
		{
			screen.Add(kind + " " + rect + (text != null ? " \"" + text + "\"" : string.Empty) + (string.IsNullOrEmpty(extra) ? string.Empty : " " + extra));
		}

		internal static string Name(Object o)
		{
			return o == null ? "none" : o.name;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is a fixed 1280 by 720 in this stub, unlike Unity, which reports the actual
		/// screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Draws nothing in this stub, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	public static class Application
	{
		// The level the host registered for the index is built at the end of this frame.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.pendingLevel = index;
			return new AsyncOperation();
		}
	}

	// Keeps its keys in PlayerPrefs.txt in the working folder, one "key=value" a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, float> keys;

		static Dictionary<string, float> Keys()
		{
			if (keys == null)
			{
				keys = new Dictionary<string, float>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int at = line.LastIndexOf('=');
						keys[line.Substring(0, at)] = float.Parse(line.Substring(at + 1), System.Globalization.CultureInfo.InvariantCulture);
					}
			}
			return keys;
		}

		public static bool HasKey(string key)
		{
			return Keys().ContainsKey(key);
		}

		public static float GetFloat(string key)
		{
			float value;
			return Keys().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetFloat(string key, float value)
		{
			Keys()[key] = value;
			// Each set writes the file at once here, unlike Unity, which writes to disk on
			// PlayerPrefs.Save or when the application quits.
			Save();
		}

		public static void DeleteAll()
		{
			Keys().Clear();
			Save();
		}

		static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, float> pair in keys)
				lines.Add(pair.Key + "=" + pair.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public enum ScaleMode
	{
		ScaleToFit
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		public static implicit operator GUIStyle(string name)
		{
			return new GUIStyle { name = name };
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public Font font;
	}

	// Each call draws one element of the screen; in a click pass the first button that holds the
	// point returns true.
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static bool Button(Rect position, string text) { return Button(position, text, (GUIStyle)null); }
		public static bool Button(Rect position, Texture image) { return Button(position, image, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(position, null, "texture:" + Engine.Name(image), style); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(position, text, null, style); }

		static bool Press(Rect position, string text, string image, GUIStyle style)
		{
			Engine.Draw("button", position, text, Join(image, style));
			if (!Engine.clicking || Engine.clicked || !position.Contains(Engine.clickX, Engine.clickY))
				return false;
			Engine.clicked = true;
			return true;
		}

		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("label", position, text, Join(null, style)); }

		public static void DrawTexture(Rect position, Texture image) { Engine.Draw("texture", position, null, Engine.Name(image)); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		static string Join(string image, GUIStyle style)
		{
			string named = style == null || style.name == string.Empty ? null : "[" + style.name + "]";
			return image == null ? named : named == null ? image : image + " " + named;
		}
	}
}
