// A plain stand-in for the Unity engine, which cannot be had here: only the members that are called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		/// <summary>
		/// Casts to GameObject, so passing a component throws here, unlike Unity, which keeps the
		/// component's whole object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
		public static void DestroyImmediate(Object o)
		{
			var g = (GameObject)o;
			Host.objects.Remove(g);
			g.destroyed = true;
			foreach (var c in g.components) { c.destroyed = true; c.Call("OnDestroy"); }
		}
	}

	public class GameObject : Object
	{
		internal bool kept;
		internal List<Component> components = new();
		public string tag;
		public Transform transform;
		public GameObject() { components.Add(transform = new Transform { gameObject = this }); Host.objects.Add(this); }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			// Only Awake runs here; Unity also calls OnEnable on an enabled component.
			c.Call("Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class MonoBehaviour : Component { internal bool started; }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = rotation * Vector3.forward, r = rotation * new Vector3(1, 0, 0), u = rotation * new Vector3(0, 1, 0);
				return new(Deg(Math.Asin(Math.Clamp(-f.y, -1, 1))), Deg(Math.Atan2(f.x, f.z)), Deg(Math.Atan2(r.y, u.y)));
			}
		}
		public void LookAt(Transform target)
		{
			var d = target.position - position;
			rotation = Quaternion.Euler(Deg(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Deg(Math.Atan2(d.x, d.z)), 0);
		}
		static float Deg(double a) => ((float)(a * 180 / Math.PI) % 360 + 360) % 360;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		static Quaternion Axis(float deg, float x, float y, float z)
		{
			float h = deg * MathF.PI / 360, s = MathF.Sin(h);
			return new() { x = x * s, y = y * s, z = z * s, w = MathF.Cos(h) };
		}
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new()
		{
			x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
		};
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var t = q * new Quaternion { x = v.x, y = v.y, z = v.z } * new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = q.w };
			return new(t.x, t.y, t.z);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float LerpAngle(float a, float b, float t)
		{
			var d = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + d - (d > 180 ? 360 : 0), t);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 0.02 seconds per frame, unlike Unity, which measures each frame's real duration.
		/// </summary>
		public static float timeScale = 1, unscaledDeltaTime = 0.02f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class PlayerPrefs
	{
		static string loaded;
		static Dictionary<string, string> keys;
		public static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
		static Dictionary<string, string> Keys()
		{
			if (loaded != path)
				keys = File.Exists(loaded = path) ? File.ReadLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();
			return keys;
		}
		public static bool HasKey(string key) => Keys().ContainsKey(key);
		public static void SetInt(string key, int value) => Keys()[key] = value.ToString();
		public static void SetFloat(string key, float value) => Keys()[key] = value.ToString();
		public static void Save() => File.WriteAllLines(path, Keys().Select(p => p.Key + "=" + p.Value));
	}

	public static class Application
	{
		public static float GetStreamProgressForLevel(int levelIndex) => Host.scenes.ContainsKey(levelIndex) ? 1 : 0;
	}

	// The host's part: the live objects, each build index's scene maker, the frame loop.
	public static class Host
	{
		internal static List<GameObject> objects = new();
		public static Dictionary<int, Action> scenes = new();
		public static void Frame()
		{
			var all = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var m in all.Where(m => m && !m.started)) { m.started = true; m.Call("Start"); }
			foreach (var m in all) if (m) m.Call("Update");
			foreach (var m in all) if (m) m.Call("LateUpdate");
		}
		public static void Reset()
		{
			foreach (var g in objects.ToList()) Object.DestroyImmediate(g);
			scenes.Clear();
			Time.timeScale = 1;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			// The scene is swapped at once, unlike Unity, where LoadScene finishes in the next
			// frame.
			foreach (var g in Host.objects.Where(g => !g.kept).ToList()) Object.DestroyImmediate(g);
			Host.scenes[sceneBuildIndex]();
		}
	}
}
