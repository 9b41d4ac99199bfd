// Stand-in for the Unity engine's scripting API: values, maths, input, screen, time, prefs and the
// application, with only the members that the game's scripts and the stand-ins call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public record struct Vector3(float x, float y, float z)
	{
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Carries the angles alone.
	public record struct Quaternion(Vector3 eulerAngles);

	public record struct Rect(float x, float y, float width, float height);

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color green => new Color(0, 1, 0, 1);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		// The gap from current to target the short way round, within -180 to 180 degrees.
		public static float DeltaAngle(float current, float target)
		{
			float gap = ((target - current) % 360 + 360) % 360;
			return gap > 180 ? gap - 360 : gap;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random(1);

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		public static int width = 960, height = 540;
	}

	// A frame is 1/30 s of scaled time.
	public static class Time
	{
		public static float timeScale = 1, time, timeSinceLevelLoad;
		public static float deltaTime => timeScale / 30;
	}

	// Kept in memory; Save writes every value to a file that the next run reads back.
	public static class PlayerPrefs
	{
		public static string path = "prefs.txt";
		static Dictionary<string, int> values = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		public static void DeleteAll() => values.Clear();
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host puts fingers down, moves and lifts them, holds keys and sets the tilt.
	public static class Input
	{
		public static Vector3 acceleration;
		static List<Touch> touches = new List<Touch>();
		static HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();
		static int nextFinger;

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyUp(KeyCode key) => released.Contains(key.ToString().ToLower());

		public static int Press(Vector2 at)
		{
			touches.Add(new Touch { fingerId = nextFinger, position = at, phase = TouchPhase.Began });
			return nextFinger++;
		}
		public static void Move(int finger, Vector2 to) => Change(finger, t => t with { position = to, phase = t.phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved });
		public static void Lift(int finger) => Change(finger, t => t with { phase = TouchPhase.Ended });
		public static void SetKey(string name, bool down)
		{
			if (down)
				held.Add(name);
			else if (held.Remove(name))
				released.Add(name);
		}

		static void Change(int finger, Func<Touch, Touch> change)
		{
			int i = touches.FindIndex(t => t.fingerId == finger);
			if (i >= 0)
				touches[i] = change(touches[i]);
		}

		// A lifted finger is gone after its Ended frame; the others are still until moved again.
		internal static void NextFrame()
		{
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = touches[i] with { phase = TouchPhase.Stationary };
			released.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) => Host.pendingLevel = index;
		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.quit = true;
		}
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}
}
