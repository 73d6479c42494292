// Stand-in for the Unity engine: time, screen, saved prefs, scenes, input, cameras, sound, drawing and plain assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class QualitySettings
	{
		/// <summary>
		/// The empty body changes nothing here, unlike Unity, which switches to the quality level
		/// at that index.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	/// <summary>Kept in memory; a key never set reads as 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Scenes are not loaded: the scene asked for and a request to quit are recorded.</summary>
	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool quitRequested;
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void Quit() { quitRequested = true; }
	}

	public enum KeyCode { None, A, D, S, W, Escape, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the input before a frame; presses, releases, the wheel and touches last that one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static readonly bool[] mouseDown = new bool[3], mouseUp = new bool[3];
		public static Vector3 mousePosition;
		public static Vector2 mouseScrollDelta;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		public static bool GetMouseButtonDown(int button) => mouseDown[button];
		public static bool GetMouseButtonUp(int button) => mouseUp[button];
		/// <summary>
		/// Only "Fire1" is answered, and only from mouse button 0; any other name gives false here,
		/// where Unity throws an ArgumentException for a button not set up in its input settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && mouseDown[0];

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
		public static void PressMouse(int button) { mouseDown[button] = true; }
		public static void ReleaseMouse(int button) { mouseUp[button] = true; }

		internal static void EndFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			Array.Clear(mouseDown);
			Array.Clear(mouseUp);
			mouseScrollDelta = new Vector2(0, 0);
			touches = new Touch[0];
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((pos.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (pos.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Sounds are not played: PlayClipAtPoint records each clip and where.</summary>
	public class AudioSource : Behaviour
	{
		public static readonly List<(AudioClip clip, Vector3 position)> played = new List<(AudioClip, Vector3)>();
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { played.Add((clip, position)); }
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored and no pixels are kept, unlike Unity, where the texture has
		/// that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}
	public class Mesh : Object { }

	/// <summary>Nothing is drawn: each frame's DrawTexture calls are recorded.</summary>
	public static class GUI
	{
		public static readonly List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();
		public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image)); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;
		public void Stop() { isPlaying = false; }
	}
	public class Animator : Behaviour { }
	public class Canvas : Behaviour { }

	/// <summary>A height field of heightmapResolution squared samples over size, placed at the transform.</summary>
	public class Terrain : Component
	{
		public TerrainData terrainData;
	}
	public class TerrainData : Object
	{
		float[,] heights = new float[33, 33];
		public Vector3 size = new Vector3(100, 100, 100);
		public int heightmapResolution
		{
			get => heights.GetLength(0);
			set => heights = new float[value, value];
		}
		/// <summary>Indexed [y, x], as in Unity.</summary>
		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			float[,] result = new float[height, width];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					result[y, x] = heights[yBase + y, xBase + x];
			return result;
		}
		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			for (int y = 0; y < values.GetLength(0); y++)
				for (int x = 0; x < values.GetLength(1); x++)
					heights[yBase + y, xBase + x] = values[y, x];
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class UnassignedReferenceException : Exception
	{
		public UnassignedReferenceException(string message) : base(message) { }
	}
}
