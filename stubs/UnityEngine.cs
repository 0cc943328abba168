// Stand-in for the Unity engine (UnityEngine), not the engine itself: the types and members that
// src/ calls, kept in memory, with nothing drawn. The frame loop that runs the scripts is in
// Engine.cs beside this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void Destroy(Object o)
		{
			if (o is GameObject g) Engine.Destroy(g);
			else if (o is Component c && !c.destroyed)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>A copy of the object with its engine components (not its scripts or tweens).</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			foreach (Component c in original.components)
			{
				if (c is Transform || c is MonoBehaviour || c is iTween) continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>There are no scene files: an object that the level lacks is made blank.</summary>
		public static GameObject Find(string name)
		{
			return Engine.Find(name) ?? new GameObject(name);
		}

		public void SetActive(bool value) { active = value; }

		internal bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>An engine component is made on first use; a script is only found.</summary>
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			if (typeof(MonoBehaviour).IsAssignableFrom(typeof(T))) return null;
			return (T)AddComponent(typeof(T) == typeof(Collider) ? typeof(BoxCollider) : typeof(T));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponentAttribute needs in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
				if (!components.Exists(c => needs.type.IsInstanceOfType(c))) AddComponent(needs.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			Engine.Send(this, methodName, value, true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>position is the parent's position plus localPosition; no rotation or scale in it.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal float angle;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public void Rotate(Vector3 eulers) { angle += eulers.z; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	public abstract class Collider : Component
	{
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		/// <summary>Boxes that just touch count as meeting.</summary>
		public bool Intersects(Bounds other)
		{
			return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2
				&& Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2
				&& Math.Abs(center.z - other.center.z) <= (size.z + other.size.z) / 2;
		}
	}

	/// <summary>Every sound is a blank clip one second long.</summary>
	public class AudioSource : Behaviour, IClock
	{
		int framesLeft;
		public bool isPlaying { get { return framesLeft > 0; } }
		public void Play() { framesLeft = Engine.FramesPerSecond; }
		public void Stop() { framesLeft = 0; }
		void IClock.Tick() { if (framesLeft > 0) framesLeft--; }
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	/// <summary>The state is a blank one-second clip; normalizedTime is the time spent enabled.</summary>
	public class Animator : Behaviour, IClock
	{
		int framesEnabled;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = framesEnabled / (float)Engine.FramesPerSecond };
		}
		void IClock.Tick() { if (enabled) framesEnabled++; }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class Sprite : Object { }

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public enum KeyCode { Escape }

	public enum RuntimePlatform { OSXEditor, LinuxEditor }

	/// <summary>One orthographic camera: 100 pixels a world unit, (0, 0) in the screen's centre.</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2) / 100f, (p.y - Screen.height / 2) / 100f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x * 100f + Screen.width / 2, p.y * 100f + Screen.height / 2, p.z);
		}
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	/// <summary>The player sets these for the frame it runs.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool mouseDown, mouseUp;
		internal static KeyCode? keyDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class WWW
	{
		/// <summary>Form escaping: a space becomes "+".</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public static class Resources
	{
		/// <summary>There is no art: a blank asset of the type asked for.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			return (Object)Activator.CreateInstance(systemTypeInstance);
		}
	}

	/// <summary>
	/// Kept in memory for the run, and between starts, as Unity keeps them, in the file PlayerPrefs
	/// in the folder Game of the user's config folder: Player.Main loads them and saves them.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Game", "PlayerPrefs");

		/// <summary>Each line of the file: the key, int or string, and the value, key and value escaped as in a URL.</summary>
		internal static void Load()
		{
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split(' ');
				string value = Uri.UnescapeDataString(parts[2]);
				values[Uri.UnescapeDataString(parts[0])] = parts[1] == "int" ? int.Parse(value, CultureInfo.InvariantCulture) : value;
			}
		}

		internal static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, values.Select(pair => Uri.EscapeDataString(pair.Key) + (pair.Value is int ? " int " : " string ")
				+ Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxEditor; } }
		public static string loadedLevelName { get { return Engine.levelName; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
	}

	/// <summary>No Java VM here: a call is printed and answered by an object standing for its result.</summary>
	public class AndroidJavaObject
	{
		internal string result;
		public AndroidJavaObject(string result) { this.result = result; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName + "()"); }

		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName); }

		T Answer<T>(string member)
		{
			Console.WriteLine("AndroidJavaClass: " + result + "." + member);
			return (T)(object)new AndroidJavaObject(result + "." + member);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute
	{
		internal Type type;
		public RequireComponentAttribute(Type requiredComponent) { type = requiredComponent; }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}

namespace UnityEngine.UI
{
	// MainMenu and SSTouchScript import this namespace; C# needs a type in it to import it.
	class Placeholder { }
}
