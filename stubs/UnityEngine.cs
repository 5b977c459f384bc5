// Stand-in for the Unity engine, which can't be had here: plain and headless, with only the members that src/
// calls and the engine's own part (scenes, the frame). It renders and plays nothing; what would be seen or
// heard is printed, a line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	public static void Destroy(Object o) => Engine.objects.Remove((GameObject)o);

	// A copy of a prefab, which is not itself in the scene, put into it with its components' field values.
	public static Object Instantiate(Object o)
	{
		var p = (GameObject)o;
		var g = new GameObject(p.name + "(Clone)");
		g.comps = p.comps.Select(c => c.Copy(g)).ToList();
		g.transform = (Transform)g.comps[0];
		return g;
	}
}

public class GameObject : Object
{
	internal List<Component> comps = new();
	internal bool active = true;
	public Transform transform;

	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; comps.Add(c); return c; }

	public Component GetComponent(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);
	public void SetActive(bool a) => active = a;
	public void SendMessage(string m) => comps.ForEach(c => Engine.Call(c, m));
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
	public Component GetComponent(Type t) => gameObject.GetComponent(t);

	internal Component Copy(GameObject g) { var c = (Component)MemberwiseClone(); c.gameObject = g; return c; }
}

public class MonoBehaviour : Component
{
	internal bool started;

	public void InvokeRepeating(string m, float delay, float rate) =>
		Engine.timers.Add(new Engine.Timer { b = this, m = m, due = Engine.now + delay, rate = rate });

	public void StartCoroutine(IEnumerator e) { var t = new Engine.Timer { b = this, e = e }; Engine.timers.Add(t); Engine.Step(t); }
}

public class WaitForSeconds { internal float s; public WaitForSeconds(float s) => this.s = s; }

public class Transform : Component
{
	public Vector3 position;
	Vector3 e;
	internal List<Transform> kids = new();

	// Kept in 0..360, as the engine gives them back.
	public Vector3 eulerAngles { get => e; set => e = new Vector3(N(value.x), N(value.y), N(value.z)); }
	public Vector3 localEulerAngles { get => e; set => eulerAngles = value; }
	public Vector3 forward => TransformDirection(Vector3.forward);
	public Transform GetChild(int i) => kids[i];
	public Vector3 TransformPoint(Vector3 p) => position + TransformDirection(p);

	// Pitch about x (positive tips forward down), then yaw about y (90 turns forward to +x); roll is never set.
	public Vector3 TransformDirection(Vector3 v)
	{
		float r = MathF.PI / 180, x = e.x * r, y = e.y * r;
		var a = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
		return new Vector3(a.x * MathF.Cos(y) + a.z * MathF.Sin(y), a.y, a.z * MathF.Cos(y) - a.x * MathF.Sin(y));
	}

	static float N(float a) => (a % 360 + 360) % 360;
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
}

public struct Quaternion { public static Quaternion identity; }

// Translation and scale only: no quaternion maths.
public struct Matrix4x4
{
	internal Vector3 t, s;
	public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s) => new() { t = t, s = s };
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public static class Mathf
{
	public static float Abs(float f) => Math.Abs(f);
	public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
	public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Random
{
	static readonly System.Random r = new();
	public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
}

public static class Time { public static float deltaTime, timeScale = 1; }
public static class Screen { public static int width = 1280, height = 800, sleepTimeout = SleepTimeout.SystemSetting; }
public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
public enum KeyCode { Escape, UpArrow, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3 }

// A typed key is tapped within its frame: down, held and up at once. A tap is at a pixel, 0,0 at top left.
public static class Input
{
	internal static HashSet<KeyCode> keys = new();
	internal static Vector3? tap;
	internal static string[] pads = { };
	public static bool GetKey(KeyCode k) => keys.Contains(k);
	public static bool GetKeyDown(KeyCode k) => keys.Contains(k);
	public static bool GetKeyUp(KeyCode k) => keys.Contains(k);
	public static string[] GetJoystickNames() => pads;
}

public static class Application
{
	public static bool isEditor = true;
	public static void Quit() { Console.WriteLine("quit"); Engine.quit = true; }
	public static void LoadLevel(string n) => Engine.next = n;
	public static void OpenURL(string url) => Console.WriteLine("open " + url);
}

public class AnimationClip : Object { }
public class AnimationState { public bool enabled; }

public class Animation : Component
{
	readonly Dictionary<string, AnimationState> states = new();
	public AnimationState this[string n] => states[n];
	public void AddClip(AnimationClip c, string n) => states[n] = new();
	public void CrossFade(string n) { foreach (var s in states) s.Value.enabled = s.Key == n; }
}

public class Animator : Component { public float speed = 1; }
public class AudioClip : Object { }

public class AudioSource : Component
{
	AudioClip c;
	bool m;
	public bool isPlaying { get; private set; }
	// A new clip stops the one playing; a playing source is heard from when it is unmuted.
	public AudioClip clip { get => c; set { if (value != c) isPlaying = false; c = value; } }
	public bool mute { get => m; set { if (m && !value && isPlaying) Hear(c); m = value; } }
	public void Play() { isPlaying = true; if (!m) Hear(c); }
	public void PlayOneShot(AudioClip a) { if (!m) Hear(a); }
	static void Hear(AudioClip a) => Console.WriteLine("sound " + a.name);
}

public class Texture : Object { public int width, height; }
public class Sprite : Object { }
public class GUIStyle { public string name; }
// The engine calls OnGUI once a frame, for the repaint.
public class Event { public static Event current = new(); public EventType type; }
public enum EventType { Repaint }

public static class GUI
{
	public static Matrix4x4 matrix;
	// The names of the textures and styles that the last OnGUI drew.
	public static List<string> drawn = new();
	public static void DrawTexture(Rect r, Texture t) => drawn.Add(t.name);

	// True when this frame's tap falls in the rect, read through the matrix.
	public static bool Button(Rect r, string text, GUIStyle style)
	{
		drawn.Add(style.name);
		if (Input.tap is not Vector3 p) return false;
		float x = (p.x - matrix.t.x) / matrix.s.x, y = (p.y - matrix.t.y) / matrix.s.y;
		return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
	}
}

// The engine's own part: the scenes that the start registers, the loaded scene's objects, and the frame.
public static class Engine
{
	internal class Timer { public MonoBehaviour b; public double due; public float rate; public string m; public IEnumerator e; }

	public static Dictionary<string, Action> scenes = new();
	public static List<GameObject> objects = new();
	public static string scene;
	public static bool quit;
	internal static string next;
	internal static double now;
	internal static List<Timer> timers = new();

	public static void Load(string n)
	{
		Console.WriteLine("load " + n);
		(scene, next) = (n, null);
		objects.Clear(); timers.Clear(); GUI.drawn.Clear();
		scenes[n]();
	}

	// One frame of 0.02 s on the active objects: Awake and Start for new behaviours, FixedUpdate, Update,
	// the due invokes and coroutines (in game time), LateUpdate, OnGUI; a level that was asked for loads last.
	public static void Frame()
	{
		now += 0.02;
		Time.deltaTime = 0.02f;
		var bs = objects.Where(o => o.active).SelectMany(o => o.comps).OfType<MonoBehaviour>().ToList();
		var fresh = bs.Where(b => !b.started).ToList();
		fresh.ForEach(b => { b.started = true; Call(b, "Awake"); });
		fresh.ForEach(b => Call(b, "Start"));
		bs.ForEach(b => Call(b, "FixedUpdate"));
		bs.ForEach(b => Call(b, "Update"));
		foreach (var t in timers.ToList())
			if (t.due <= now + 1e-6 && objects.Contains(t.b.gameObject))
				if (t.m == null) Step(t); else { t.due += t.rate; Call(t.b, t.m); }
		bs.ForEach(b => Call(b, "LateUpdate"));
		GUI.drawn.Clear();
		bs.ForEach(b => { GUI.matrix = Matrix4x4.TRS(new(), Quaternion.identity, new(1, 1, 1)); Call(b, "OnGUI"); });
		Input.keys.Clear(); Input.tap = null;
		if (next != null) Load(next);
	}

	internal static void Step(Timer t)
	{
		if (t.e.MoveNext()) t.due = now + ((t.e.Current as WaitForSeconds)?.s ?? 0);
		else timers.Remove(t);
	}

	internal static void Call(object o, string m) =>
		o.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
}
