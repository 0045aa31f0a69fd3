// Stand-in for the Unity engine, which no registry serves. This file: camera, physics, input, GUI,
// resources, prefs, application, screen, time, random, log, and the plain sound / particle / render state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	// Orthographic: orthographicSize world units from the screen's centre to its top.
	public sealed class Camera : Component
	{
		public float orthographicSize = 5;
		public CameraClearFlags clearFlags;
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				Object[] cameras = Object.FindObjectsOfType(typeof(Camera));
				// The first active camera is taken whatever its tag; Unity gives the first enabled
				// camera tagged MainCamera.
				return cameras.Length > 0 ? (Camera)cameras[0] : null;
			}
		}

		public static Camera mainCamera => main;

		float pixels => Screen.height / (2 * orthographicSize);

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			// The camera's rotation is ignored here, unlike Unity, which projects through it.
			return new Vector3(Screen.width / 2f + (point.x - eye.x) * pixels, Screen.height / 2f + (point.y - eye.y) * pixels, point.z - eye.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (point.x - Screen.width / 2f) / pixels, eye.y + (point.y - Screen.height / 2f) / pixels, eye.z + point.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), Vector3.forward);
		}
	}

	public enum CameraClearFlags
	{
		Depth = 3,
	}

	public class Collider : Component
	{
	}

	// A box around its transform, scaled with it.
	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Every active box the ray passes through, but those on layer 2 (Ignore Raycast).
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Object found in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				BoxCollider box = (BoxCollider)found;
				if (box.gameObject.layer != 2 && Passes(ray, box.transform.position, Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f))
				{
					// Only collider is filled in; Unity's hits also carry point, normal and
					// distance.
					hits.Add(new RaycastHit { collider = box });
				}
			}
			return hits.ToArray();
		}

		static bool Passes(Ray ray, Vector3 center, Vector3 half)
		{
			float enter = 0, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float from = ray.origin[i] - center[i], step = ray.direction[i], extent = Math.Abs(half[i]);
				if (step == 0)
				{
					if (Math.Abs(from) > extent) return false;
					continue;
				}
				float near = (-extent - from) / step, far = (extent - from) / step;
				enter = Math.Max(enter, Math.Min(near, far));
				exit = Math.Min(exit, Math.Max(near, far));
			}
			return enter <= exit;
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string name)
		{
			// Only these two names are known and any other gives -1, where Unity also resolves its
			// other built-in and user-defined layers.
			return name == "Ignore Raycast" ? 2 : name == "Default" ? 0 : -1;
		}
	}

	// A phone's input: the touches of this frame, the mouse simulated from the first one, the back key.
	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static bool back_key;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Began;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Ended;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == KeyCode.Escape && back_key;
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	// Records what was drawn where in this frame (Player.drawn); no pixels.
	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);

		public static void DrawTexture(Rect position, Texture image)
		{
			Player.drawn.Add((image, position, color));
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		// A registered prefab, else the placeholder file under Resources/ beside the program, else null.
		public static Object Load(string path)
		{
			if (prefabs.TryGetValue(path, out Object prefab)) return prefab;
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0) return null;
			return Path.GetExtension(files[0]) == ".wav" ? new AudioClip { name = path } : new Texture2D { name = path };
		}

		/// <summary>
		/// Does nothing and returns nothing, unlike Unity, which unloads unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	// Kept in the file that PLAYERPREFS_PATH names, else ~/.config/unity3d/playerprefs.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "playerprefs");

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('\t', 2);
				if (pair.Length == 2) values[pair[0]] = pair[1];
			}
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out string value) ? value : "";
		}

		public static int GetInt(string key)
		{
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Only Japanese or English is reported, from the UI culture; Unity reports the device's
		/// language among many.
		/// </summary>
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it, unlike Unity, which hands it to the system
			// browser.
			Console.WriteLine("OpenURL: " + url);
		}

		// The prefs are saved and the player stops.
		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.quit = true;
		}
	}

	public enum RuntimePlatform
	{
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22,
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step, so Time.time only counts frames; Unity measures the real time between
		/// frames.
		/// </summary>
		public static float deltaTime = 1f / 30;
		internal static int frameCount;

		public static float time => frameCount * deltaTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class Material
	{
		public Texture mainTexture;
	}

	// Plain state: what is set, and whether it plays; no sound or pixels.
	public sealed class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// Only a flag: it stays true until Stop, whereas in Unity it turns false when the clip
			// ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
