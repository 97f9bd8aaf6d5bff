// Stand-in for the Unity engine's modules (time, input, camera, animator, GUI, audio, physics,
// PlayerPrefs, Application, Debug), with the members that the game's scripts call. Nothing is drawn
// and no sound device is used: a clip that starts is printed instead.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	/// <summary>The example sets the keys and the mouse for one frame; the accelerometer is held.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static float mouseX, mouseY;
		public static bool mouseDown;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0; }
		public static bool GetMouseButton(int button) { return mouseDown; }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	/// <summary>Keeps the parameters only; a trigger reads as a set bool.</summary>
	public sealed class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = 1; }
		public bool GetBool(string name) { return GetInteger(name) != 0; }
		public int GetInteger(string name) { int v; return parameters.TryGetValue(name, out v) ? v : 0; }
	}

	public class Renderer : Component { public bool enabled = true; }

	/// <summary>A sphere of the radius around its transform.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 1;
	}

	/// <summary>Placed by its transform: x and y on the screen from 0 to 1, z in front of lower z.</summary>
	public class GUIElement : Behaviour { }
	public sealed class GUITexture : GUIElement { public Texture texture; }
	public sealed class GUIText : GUIElement { public string text; public int fontSize; }

	/// <summary>Blank placeholder art: a name only.</summary>
	public class Texture : Object { }
	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Print(clip); }
		public void PlayOneShot(AudioClip clip) { Print(clip); }
		void Print(AudioClip played) { System.Console.WriteLine("[sound] " + played.name + (mute ? " (muted)" : "")); }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot(to, d), miss = Vector3.Dot(to, to) - along * along, r = c.radius * c.radius;
				float distance = along - Mathf.Sqrt(r - miss);
				if (c.enabled && along > 0 && miss <= r && distance < nearest)
				{
					nearest = distance;
					hitInfo.point = origin + d * distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Kept in a plain file, PLAYERPREFS or ./PlayerPrefs.txt, so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FilePath { get { return System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { string v; return Prefs.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return Prefs.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>Every scene is local, so it is always fully streamed.</summary>
		public static float GetStreamProgressForLevel(string levelName) { return 1; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
