// Stand-in for the Unity engine's value types, statics and built-in components that the game's
// scripts call: plain versions that keep state and do the arithmetic, with nothing drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>No clamping: alpha may go below 0 or above 1.</summary>
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		/// <summary>Every frame is 1/60 s of game time.</summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>Bounds in either order.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)source.NextDouble(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Input
	{
		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition { get; internal set; }
	}

	/// <summary>Kept for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		/// <summary>Prints the address; nothing is fetched.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	/// <summary>Orthographic, size 5, on a 1080 x 1920 screen: 192 pixels a world unit, world origin at the screen's centre.</summary>
	public class Camera : Behaviour
	{
		const float PixelsPerUnit = 192f, HalfWidth = 540f, HalfHeight = 960f;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - HalfWidth) / PixelsPerUnit, (position.y - HalfHeight) / PixelsPerUnit, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * PixelsPerUnit + HalfWidth, position.y * PixelsPerUnit + HalfHeight, position.z);
		}
	}

	/// <summary>Keeps whether the clip plays and how far in it is, on game time; there is no clip to end.</summary>
	public class AudioSource : Behaviour
	{
		double startedAt;
		float pausedAt = -1;
		public bool isPlaying { get; private set; }
		public float time { get { return isPlaying ? (float)(Engine.time - startedAt) : Math.Max(pausedAt, 0); } }
		public void Play() { PlayFrom(0); }
		public void Stop() { pausedAt = -1; isPlaying = false; }
		public void Pause() { if (isPlaying) pausedAt = time; isPlaying = false; }
		public void UnPause() { if (pausedAt >= 0) PlayFrom(pausedAt); }

		void PlayFrom(float at)
		{
			startedAt = Engine.time - at;
			pausedAt = -1;
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		/// <summary>World boxes: position + offset with size, scaled by the object's scale.</summary>
		internal bool Overlaps(BoxCollider2D other)
		{
			float[] a = Box(), b = other.Box();
			return a[0] < b[1] && b[0] < a[1] && a[2] < b[3] && b[2] < a[3];
		}

		float[] Box()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hw = Math.Abs(size.x * s.x) / 2, hh = Math.Abs(size.y * s.y) / 2;
			return new[] { cx - hw, cx + hw, cy - hh, cy + hh };
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
