// Stand-in for the Unity engine, with the members that the scripts and the console host call. Host runs the frames;
// what a device would play or show outside the scripts' own objects is printed as one line.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Casts to GameObject, so a component throws here, while Unity keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object
	{
		// the live objects of the scene, in the order they were made
		public static List<GameObject> all = new List<GameObject>();

		internal List<Component> components = new List<Component>();

		internal bool keep;

		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Deactivation calls no OnDisable here, unlike Unity.
			activeSelf = value;
			Host.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Host.Wake();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null)
		{
			// When no behaviour has the method, nothing happens here, while Unity's default
			// options log an error.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		public Transform parent;

		public Vector3 localScale = Vector3.one;
	}

	public class MonoBehaviour : Component
	{
		internal bool isAwake, isEnabled, isStarted;

		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (routine.MoveNext())
			{
				coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
		}

		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		internal void StepCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!(coroutine.routine.Current is WWW www && !www.isDone) && !coroutine.routine.MoveNext())
				{
					coroutines.Remove(coroutine);
				}
			}
		}
	}

	// What the host program does in Unity's place: wakes behaviours, runs frames, sends messages.
	public static class Host
	{
		static Stopwatch clock = Stopwatch.StartNew();

		static List<MonoBehaviour> Live()
		{
			return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		// Awake once an object is first active in the hierarchy, OnEnable each time it becomes so
		internal static void Wake()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (go.activeInHierarchy && !behaviour.isEnabled)
					{
						behaviour.isEnabled = true;
						if (!behaviour.isAwake)
						{
							behaviour.isAwake = true;
							behaviour.Call("Awake");
						}
						behaviour.Call("OnEnable");
					}
					behaviour.isEnabled = go.activeInHierarchy;
				}
			}
		}

		public static void Frame()
		{
			// Real time since the last frame, with no cap, so time spent waiting for input counts;
			// Unity caps deltaTime at maximumDeltaTime.
			Time.deltaTime = (float)clock.Elapsed.TotalSeconds * Time.timeScale;
			clock.Restart();
			foreach (MonoBehaviour behaviour in Live().Where(b => !b.isStarted))
			{
				behaviour.isStarted = true;
				behaviour.Call("Start");
			}
			Live().ForEach(b => b.Call("Update"));
			GUI.shown.Clear();
			// OnGUI runs once per frame here; Unity calls it for several events each frame.
			Live().ForEach(b => b.Call("OnGUI"));
			Live().ForEach(b => b.StepCoroutines());
		}

		public static void Broadcast(string methodName, object value = null)
		{
			GameObject.all.Where(go => go.activeInHierarchy).ToList().ForEach(go => go.SendMessage(methodName, value));
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
	}

	public class WaitForEndOfFrame
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 one => new Vector3(1f, 1f, 1f);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = MathF.Sqrt(delta.x * delta.x + delta.y * delta.y + delta.z * delta.z);
			return distance <= maxDistanceDelta ? target : new Vector3(current.x + delta.x * maxDistanceDelta / distance, current.y + delta.y * maxDistanceDelta / distance, current.z + delta.z * maxDistanceDelta / distance);
		}
	}

	public record struct Color(float r, float g, float b, float a = 1f)
	{
		public static Color black => new Color(0f, 0f, 0f);

		public static Color white => new Color(1f, 1f, 1f);
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect };
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name + " (volume " + volume + ")");
		}
	}

	public enum SystemLanguage
	{
		Chinese,
		ChineseSimplified,
		ChineseTraditional,
		English,
		Unknown
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				string culture = CultureInfo.CurrentUICulture.Name;
				return culture.StartsWith("zh") ? SystemLanguage.Chinese : culture.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		// the scene's objects go, but those kept by DontDestroyOnLoad
		public static void LoadLevel(string name)
		{
			Console.WriteLine("load level: " + name);
			// Only unkept objects leave the list: no OnDisable or OnDestroy runs and no scene is
			// loaded, unlike Unity.
			GameObject.all.RemoveAll(go => !go.keep);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Always true here; in Unity it is true only in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild => true;

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1f;
	}

	public static class GUI
	{
		// the label of the button that the finger presses in this frame, and the buttons drawn in it
		public static string pressed;

		public static List<string> shown = new List<string>();

		public static bool Button(Rect position, string text)
		{
			shown.Add(text);
			// The rect is ignored; a button counts as clicked whenever its label matches pressed,
			// so two buttons with one label both fire.
			return text == pressed;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	// kept in a file in the working folder, as a device keeps them between starts
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue)
		{
			return Load().TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> values = Load();
			values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	// fetches its URL over HTTP, through the machine's http_proxy setting
	public class WWW
	{
		byte[] bytes;

		Task fetch;

		public string error;

		public WWW(string url)
		{
			fetch = Fetch(url);
		}

		async Task Fetch(string url)
		{
			try
			{
				bytes = await new HttpClient().GetByteArrayAsync(url);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone => fetch.IsCompleted;

		public string text => Encoding.UTF8.GetString(bytes);

		// a PNG's width and height stand in its header
		public Texture2D texture => new Texture2D { width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)) };

		public void Dispose()
		{
		}
	}

	// the Android activity's side of the bridge
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("android activity: " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName) where T : new()
		{
			// Gives a new T whatever the field name, instead of the Java static field's value.
			return new T();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color = Color.white;

		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text = "";
	}
}
