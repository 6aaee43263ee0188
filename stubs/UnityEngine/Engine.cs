// Stand-in for Unity's engine services (Application, Time, Input, Screen, Debug, PlayerPrefs,
// Resources, yield instructions, attributes), written for this project: Unity is not here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int targetFrameRate { get; set; }
		public static NetworkReachability internetReachability { get; internal set; }

		internal static void Resetuj()
		{
			loadedLevel = 0;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		static Application()
		{
			Resetuj();
		}

		public static string loadedLevelName
		{
			// Unity gives the scene's own name; here it is always "Scena" plus the index, for
			// example "Scena2".
			get { return "Scena" + loadedLevel; }
		}

		public static string persistentDataPath
		{
			get { return Host.DataPath; }
		}

		public static void LoadLevel(int index)
		{
			Host.Zakazi(index, false);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Host.Zakazi(index, true);
		}

		public static void OpenURL(string url)
		{
			// Unity opens the URL; here the URL is only recorded in Host.OpenedUrls.
			Host.OpenedUrls.Add(url);
		}

		public static void Quit()
		{
			// Only sets Host.QuitCalled; Unity's player would close, but here frames keep running.
			Host.QuitCalled = true;
		}

		// No renderer is rebuilt: the photo is a blank PNG of the screen's size, written where the
		// Android player puts it (the data folder + the name).
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int k = Math.Max(1, superSize);
			Texture2D slika = new Texture2D(Screen.width * k, Screen.height * k);
			try
			{
				// The file exists as soon as this returns; a missing folder throws an IOException,
				// which is only logged.
				File.WriteAllBytes(persistentDataPath + filename, slika.EncodeToPNG());
			}
			catch (IOException e)
			{
				Debug.LogError(e.Message);
			}
		}
	}

	namespace SceneManagement
	{
		public static class SceneManager
		{
			public static void LoadScene(int sceneBuildIndex)
			{
				Application.LoadLevel(sceneBuildIndex);
			}
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; }

		static Time()
		{
			Resetuj();
		}

		internal static void Resetuj()
		{
			time = 0f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			realtimeSinceStartup = 0f;
			timeScale = 1f;
		}

		internal static void Napreduj(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		A = 97,
		C = 99,
		S = 115,
		X = 120,
		Z = 122
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool misDole, misGore, misDrzi;
		internal static readonly HashSet<KeyCode> tasteri = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; }

		static Input()
		{
			Resetuj();
		}

		internal static void Resetuj()
		{
			misDole = misGore = misDrzi = false;
			tasteri.Clear();
			mousePosition = Vector3.zero;
			touches = new Touch[0];
		}

		internal static void PosleFrejma()
		{
			misDole = misGore = false;
			tasteri.Clear();
			touches = new Touch[0];
		}

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			// Only button 0 is tracked here; Unity also reports the right and middle buttons.
			return button == 0 && misDole;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && misGore;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && misDrzi;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			// A key sent by Host.Key reads as released for that one frame; unlike Unity, there is
			// no down or held state.
			return tasteri.Contains(key);
		}
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }

		static Screen()
		{
			width = 1280;
			height = 720;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>Ints, floats and strings by key, kept in one file under the data folder (read at first use, written by Save).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> vrednosti;

		static string Fajl
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Sve
		{
			get
			{
				if (vrednosti == null)
				{
					vrednosti = new Dictionary<string, object>();
					if (File.Exists(Fajl))
					{
						foreach (string red in File.ReadAllLines(Fajl))
						{
							// Each line holds a type letter, an escaped key and an escaped value
							// separated by tabs, unlike Unity's per-platform storage.
							string[] d = red.Split('\t');
							string v = Uri.UnescapeDataString(d[2]);
							string k = Uri.UnescapeDataString(d[1]);
							vrednosti[k] = d[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : d[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
						}
					}
				}
				return vrednosti;
			}
		}

		internal static void Isprazni()
		{
			vrednosti = new Dictionary<string, object>();
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in Sve)
			{
				string tip = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				sb.Append(tip).Append('\t').Append(Uri.EscapeDataString(p.Key)).Append('\t')
					.Append(Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))).Append('\n');
			}
			// Unity also writes preferences on quit; here only Save writes the file.
			File.WriteAllText(Fajl, sb.ToString());
		}

		public static bool HasKey(string key)
		{
			return Sve.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Sve.Remove(key);
		}

		public static void DeleteAll()
		{
			Sve.Clear();
		}

		public static void SetInt(string key, int value)
		{
			Sve[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Sve[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Sve[key] = value;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Sve.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Sve.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Sve.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}
	}

	/// <summary>Text from the copied Resources folder, prefabs the host registered, blank placeholders for art.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			// Unity returns whatever asset is at the path, or null; here a path with no text or
			// prefab gives a blank 2x2 Texture2D.
			return Load(path, typeof(Texture2D));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		static Object Load(string path, Type tip)
		{
			foreach (string ext in new[] { ".xml", ".txt" })
			{
				string fajl = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(fajl))
				{
					return new TextAsset(File.ReadAllText(fajl)) { name = Path.GetFileName(path) };
				}
			}
			GameObject prefab = Host.Prefab(path);
			if (prefab != null)
			{
				return prefab;
			}
			if (tip == typeof(TextAsset) || tip == typeof(GameObject))
			{
				return null;
			}
			// Other missing assets come back as blank objects named after the path, not as null as
			// in Unity.
			Object o = tip == typeof(Sprite) ? Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero)
				: tip == typeof(Texture2D) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(tip);
			o.name = path;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Finishes at once, and no assets are unloaded.
			return new AsyncOperation { isDone = true, progress = 1f };
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool gotova;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float sekunde;

		public WaitForSeconds(float seconds)
		{
			sekunde = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0
	}

	/// <summary>Device stand-in: the host sets what the player typed (text), done and active.</summary>
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard poslednja;

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }
		public static bool hideInput { get; set; }

		public static bool isSupported
		{
			// Always true here, whatever the platform.
			get { return true; }
		}

		/// <summary>The keyboard opened last (host side).</summary>
		public static TouchScreenKeyboard Opened
		{
			get { return poslednja; }
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			poslednja = new TouchScreenKeyboard { text = text, active = true };
			return poslednja;
		}
	}

	public class PropertyAttribute : Attribute
	{
	}

	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class SerializeField : Attribute
	{
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		/// <summary>
		/// Draws nothing; Unity draws the cube in the Scene view.
		/// </summary>
		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}

	public sealed class RenderSettings : Object
	{
		public static Color ambientLight { get; set; }
	}
}
