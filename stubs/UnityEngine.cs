// Stand-in for the Unity engine: the members the scripts call, and Player, the frame loop that
// Unity's player runs (messages by name, level loads, Destroy, input, GUI drawing), as the
// host program drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public class Object {
	public string name;
	/// <summary>
	/// In this stub, destroying a component removes nothing at the end of the frame, because only
	/// GameObjects are taken out of Player.objects. Unity removes the component from its object.
	/// </summary>
	public static void Destroy(Object o) { Player.destroyed.Add(o); }
}
public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}
public class MonoBehaviour : Component {
	public static void print(object message) { Debug.Log(message); }
}
public class GameObject : Object {
	public string tag = "Untagged";
	public bool active = true;
	public Transform transform = new Transform();
	public Component[] components;
	public GameObject(string name, params Component[] components) {
		this.name = name;
		this.components = components;
		foreach (var c in components) c.gameObject = this;
	}
	public void SetActive(bool value) { active = value; }
}
public class Transform {
	public Vector3 position;
	/// <summary>
	/// The direction comes back unchanged and rotation is ignored. Unity rotates it into world
	/// space.
	/// </summary>
	public Vector3 TransformDirection(Vector3 direction) => direction;
}
public record struct Vector3(float x, float y, float z) {
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}
public record struct Color(float r, float g, float b, float a);
public record struct Rect(float x, float y, float width, float height);
public class Texture : Object {}
public class Font : Object {}
public class GUIStyle : Object {}
public class GUISkin : Object { public Font font; public GUIStyle button; }
public class GUIText : Object { public string text; }
public class Collision { public GameObject gameObject; }
public class CharacterController : Component {
	/// <summary>
	/// The motion is added with no collision or grounding, unlike Unity's CharacterController.
	/// </summary>
	public void Move(Vector3 motion) { transform.position += motion; }
}
public enum RigidbodyConstraints { FreezeRotationX = 1, FreezeRotationZ = 2 }
public class Rigidbody : Component { public RigidbodyConstraints constraints; }
public static class RenderSettings {
	public static bool fog;
	public static Color fogColor;
	public static float fogDensity;
}
public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}
public static class Time {
	public static float timeScale = 1;
	/// <summary>
	/// A frame always counts as 1/60 s times timeScale. Unity measures the real frame time.
	/// </summary>
	public static float deltaTime => timeScale / Player.fps;
}
public static class Screen {
	public static int width = 800, height = 600;
}
public enum KeyCode { Escape }
public static class Input {
	/// <summary>
	/// A key lives only in the frame it was typed. GetKeyDown and GetKeyUp are both true in that
	/// frame, unlike Unity, where each is true only on the press or the release.
	/// </summary>
	public static bool GetKey(string name) => name == Player.key;
	public static bool GetKeyDown(string name) => GetKey(name);
	public static bool GetKeyDown(KeyCode key) => GetKey(key.ToString().ToLower());
	public static bool GetKeyUp(KeyCode key) => GetKey(key.ToString().ToLower());
}
public static class Application {
	public static int loadedLevel;
	public static void LoadLevel(string name) { Load(Array.IndexOf(Player.levels, name), name); }
	public static void LoadLevel(int index) { Load(index, index); }
	static void Load(int index, object name) {
		if (index < 0 || index >= Player.levels.Length)
			Debug.Log($"Error: level '{name}' couldn't be loaded because it has not been added to the build settings");
		else
			Player.next = index;
	}
	public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	public static void Quit() { Debug.Log("Application.Quit"); Player.quit = true; }
}
public static class GUI {
	static GUISkin current, standard = new GUISkin { name = "default" };
	static Rect group;
	public static GUISkin skin { get => current ?? standard; set => current = value; }
	public static void BeginGroup(Rect position) { group = position; }
	public static void EndGroup() { group = default; }
	public static void Box(Rect position, Texture image) { Draw("Box", position, image.name); }
	public static void Box(Rect position, string text) { Draw("Box", position, text); }
	public static void Label(Rect position, Texture image) { Draw("Label", position, image.name); }
	public static bool Button(Rect position, Texture image) => Draw("Button", position, image.name);
	public static bool Button(Rect position, string text, GUIStyle style) => Draw("Button", position, text == "" ? style.name : text);
	static bool Draw(string kind, Rect r, string what) {
		r = r with { x = r.x + group.x, y = r.y + group.y };
		Player.drawn.Add($"{kind} {what} {r.x},{r.y},{r.width},{r.height}");
		if (kind != "Button" || Player.tap is not { } t || t.x < r.x || t.x >= r.x + r.width || t.y < r.y || t.y >= r.y + r.height)
			return false;
		Player.tap = null;
		return true;
	}
}
/// <summary>
/// Unity's player loop: the host names the levels in build order and builds each one's objects;
/// Frame runs one frame at 60 frames a second.
/// </summary>
public static class Player {
	public const int fps = 60;
	public static string[] levels;
	public static Func<int, GameObject[]> build;
	public static List<GameObject> objects = new List<GameObject>();
	public static HashSet<Object> destroyed = new HashSet<Object>();
	public static List<string> drawn = new List<string>();
	public static int? next;
	public static bool quit;
	public static string key;
	public static (float x, float y)? tap;
	static HashSet<Component> started = new HashSet<Component>();

	public static void Load(int index) {
		Application.loadedLevel = index;
		objects = build(index).ToList();
		started.Clear();
		Send(Scripts(), "Awake");
	}
	public static List<Component> Scripts() => objects.SelectMany(o => o.components).ToList();
	/// <summary>Calls the most-derived declaration of a message, whatever its visibility, on each
	/// component of an active object.</summary>
	public static void Send(IEnumerable<Component> to, string message, params object[] args) {
		foreach (var c in to)
			for (var t = c.GetType(); t != null; t = t.BaseType) {
				var m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null) continue;
				if (c.gameObject.active) m.Invoke(c, args);
				break;
			}
	}
	/// <summary>One frame: Start, then the host's event (a collision or a UI event), then Update
	/// and OnGUI; destroys and a level load take effect at its end.</summary>
	public static void Frame(Action events = null) {
		var scripts = Scripts();
		Send(scripts.Where(c => c.gameObject.active && started.Add(c)).ToList(), "Start");
		events?.Invoke();
		Send(scripts, "Update");
		drawn.Clear();
		Send(scripts, "OnGUI");
		objects.RemoveAll(destroyed.Contains);
		destroyed.Clear();
		key = null;
		tap = null;
		if (next is int n) { next = null; Load(n); }
	}
}
}
