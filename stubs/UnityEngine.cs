// Stand-in for the Unity 4 engine, not Unity: only the types and members that the scripts in src/Code call, and the
// engine's part that they rely on (frames, coroutines, scene loads, touches, GUI, an orthographic camera and a raycast).
// The host builds the scenes, registers them in Application.scenes and runs Application.Frame with the frame's touches.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destroy shows only through this conversion; == null stays false afterwards, unlike
		/// Unity.
		/// </summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// A destroyed component stays on its object and keeps running, unlike Unity.
		/// </summary>
		public static void Destroy(Object o) => o.destroyed = true;

		/// <summary>
		/// A component throws here; Unity keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

		public static Object Instantiate(Object original) => Instantiate(original, ((Component)original).transform.position, Quaternion.identity);

		// The clone keeps the prefab's name and tag, and gets a copy of each of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A GameObject argument throws here and the rotation is ignored, unlike Unity.
			GameObject prefab = ((Component)original).gameObject;
			GameObject clone = new GameObject(prefab.name) { tag = prefab.tag };
			clone.components = prefab.components.Select(c => c.CloneTo(clone)).ToList();
			clone.transform.position = position;
			return clone.transform;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept;
		internal List<Component> components = new List<Component>();

		// A prefab stays outside the scene: Find and FindGameObjectsWithTag do not see it, and its scripts do not run.
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			AddComponent<Transform>();
			if (!prefab)
				Application.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public GUIText guiText => GetComponent<GUIText>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Application.scene.Find(o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Application.scene.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneTo(GameObject clone)
		{
			Component component = (Component)MemberwiseClone();
			component.gameObject = clone;
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Start, Update, OnGUI and the messages of animation events are found by name, as Unity does.
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		public void StartCoroutine(IEnumerator routine) => Application.Resume(this, routine);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	// Keeps its parameters; the host names in `events` the message that a parameter's clip sends to the object's scripts.
	public class Animator : Component
	{
		public Dictionary<string, string> events = new Dictionary<string, string>();
		public Dictionary<string, bool> parameters;

		public void SetBool(string name, bool value)
		{
			(parameters ??= new Dictionary<string, bool>())[name] = value;
			// Sent at once, not when the clip reaches its event as in Unity.
			if (value && events.TryGetValue(name, out string message))
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
					script.Call(message);
		}

		public void SetTrigger(string name) => SetBool(name, true);
	}

	public class GUIText : Component
	{
		public string text;
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class Texture
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	// A circle in the view's plane around the object's place: what Physics.Raycast hits.
	public class SphereCollider : Component
	{
		public float radius = 0.5F;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The first camera in the scene, not the one tagged MainCamera as in Unity.
		/// </summary>
		public static Camera main => Application.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (2 * v.x - 1) * orthographicSize * Screen.width / Screen.height, p.y + (2 * v.y - 1) * orthographicSize, p.z + v.z);
		}

		public Ray ScreenPointToRay(Vector3 s) => new Ray(ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, 0)), new Vector3(0, 0, 1));
	}

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		// Along the camera's view: the collider nearest to the camera that holds the ray wins.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			foreach (GameObject o in Application.scene)
			{
				SphereCollider collider = o.GetComponent<SphereCollider>();
				Vector3 p = o.transform.position;
				float dx = p.x - ray.origin.x, dy = p.y - ray.origin.y, dz = p.z - ray.origin.z;
				if (collider != null && dx * dx + dy * dy <= collider.radius * collider.radius && dz >= 0 && dz < distance)
				{
					distance = dz;
					hit.transform = o.transform;
					hit.point = new Vector3(ray.origin.x, ray.origin.y, p.z);
				}
			}
			return hit.transform != null;
		}
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// The touches that the host hands over for one frame, measured from the bottom-left.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 zero => new Vector2();

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public record struct Color(float r, float g, float b, float a = 1)
	{
		public static Color white => new Color(1, 1, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	// Keeps the labels and buttons drawn in the last frame with their rect on the screen, measured from the top-left.
	public static class GUI
	{
		public static GUISkin skin;
		public static List<(string kind, string text, Rect rect, GUIStyle style)> drawn = new List<(string, string, Rect, GUIStyle)>();
		static Vector2 offset;

		static Rect Place(string kind, Rect rect, string text, GUIStyle style)
		{
			rect = new Rect(rect.x - offset.x, rect.y - offset.y, rect.width, rect.height);
			drawn.Add((kind, text, rect, style));
			return rect;
		}

		public static void Label(Rect position, string text, GUIStyle style) => Place("label", position, text, style);

		// True when a touch that began this frame falls inside the rect.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Place("button", position, text, style);
			// Unity's button fires on release; here it fires on the press.
			return Input.touches.Any(t => t.phase == TouchPhase.Began && t.position.x >= r.x && t.position.x < r.x + r.width
				&& Screen.height - t.position.y >= r.y && Screen.height - t.position.y < r.y + r.height);
		}

		/// <summary>
		/// Draws nothing and adds no entry to drawn.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
		}

		// The scroll position is clamped to the content; rects until EndScrollView are offset by it.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition = new Vector2(System.Math.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width)),
				System.Math.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height)));
			offset = new Vector2(scrollPosition.x - position.x, scrollPosition.y - position.y);
			return scrollPosition;
		}

		public static void EndScrollView() => offset = Vector2.zero;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Atan(float f) => (float)System.Math.Atan(f);

		public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>
		/// Kept in memory for the process only, not saved as in Unity.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static List<GameObject> scene = new List<GameObject>();
		public static string loadedLevelName;
		static string levelToLoad;
		static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void LoadLevel(string name) => levelToLoad = name;

		public static void OpenURL(string url) => System.Console.WriteLine("OpenURL " + url);

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
		}

		// One frame: Start on new scripts, Update, due coroutines, OnGUI; then Destroy and LoadLevel take effect.
		public static void Frame(params Touch[] touches)
		{
			Input.touches = touches;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			List<MonoBehaviour> scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			scripts.ForEach(s => s.Call("Update"));
			foreach (var due in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
			{
				coroutines.Remove(due);
				Resume(due.owner, due.routine);
			}
			scripts.ForEach(s => s.Call("OnGUI"));
			scene.RemoveAll(o => o.destroyed || levelToLoad != null && !o.kept);
			coroutines.RemoveAll(c => !scene.Contains(c.owner.gameObject));
			if (levelToLoad != null)
			{
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				scenes[loadedLevelName]();
			}
		}
	}
}
