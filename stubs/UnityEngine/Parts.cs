// Stand-in for Unity, not the engine: time, input, saved preferences, the system language, and the
// components that the scripts drive; what a player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// Fixed at 0.02 seconds here, so every frame lasts the same time; in Unity it is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Host.cuadros * deltaTime; } }
		public static float timeSinceLevelLoad { get { return Host.cuadrosNivel * deltaTime; } }
	}

	public enum KeyCode { Escape, F }

	public static class Input {
		public static Vector3 mousePosition;
		static string[] ahora = new string[0];

		/// <summary>The host's: what happens in the next frame ("down0", "up0", "down1" or a KeyCode's name).</summary>
		public static void Give(params string[] events) { ahora = events; }

		public static bool GetMouseButtonDown(int button) { return ahora.Contains("down" + button); }
		public static bool GetMouseButtonUp(int button) { return ahora.Contains("up" + button); }
		public static bool GetKeyDown(KeyCode key) { return ahora.Contains(key.ToString()); }
	}

	/// <summary>Kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs {
		const string Archivo = "PlayerPrefs.txt";
		static Dictionary<string, string> valores;

		internal static void Lee() {
			valores = (File.Exists(Archivo) ? File.ReadAllLines(Archivo) : new string[0]).Where(l => l.Contains('='))
				.Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
		}

		public static string GetString(string key) { return valores.TryGetValue(key, out string v) ? v : ""; }

		public static int GetInt(string key) {
			int.TryParse(GetString(key), out int v);
			return v;
		}

		public static bool HasKey(string key) { return valores.ContainsKey(key); }
		public static void SetInt(string key, int value) { valores[key] = value.ToString(); }
		public static void Save() { File.WriteAllLines(Archivo, valores.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum SystemLanguage { English, Spanish, Catalan, Basque, French, Dutch, German, Russian, Polish, Portuguese, Italian, Japanese, Unknown }

	public static class Application {
		static string[] codigos = { "en", "es", "ca", "eu", "fr", "nl", "de", "ru", "pl", "pt", "it", "ja" };

		/// <summary>From the first two letters of LANG.</summary>
		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				int i = Array.IndexOf(codigos, lang.Length < 2 ? lang : lang.Substring(0, 2));
				return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
			}
		}

		/// <summary>The scene is the only level, 0; the load happens at the end of the frame.</summary>
		public static int loadedLevel { get { return 0; } }
		public static void LoadLevel(int index) { Host.siguiente = index == 0 ? Host.nivel : index.ToString(); }
		public static void LoadLevel(string name) { Host.siguiente = name; }
	}

	public static class QualitySettings {
		/// <summary>
		/// Only logs the level; Unity changes the quality settings.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { Debug.Log("quality level " + index); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public bool mute;
		public float pitch = 1;

		public void PlayOneShot(AudioClip clip) {
			if (!mute) Debug.Log("sound " + clip.name + (pitch == 1 ? "" : " at pitch " + pitch.ToString("F2", CultureInfo.InvariantCulture)));
		}
	}

	public enum AvatarIKGoal { LeftFoot }

	/// <summary>Holds the flags and numbers that the scripts set; it animates nothing.</summary>
	public class Animator : Behaviour {
		Dictionary<string, bool> flags = new Dictionary<string, bool>();
		Dictionary<string, float> numeros = new Dictionary<string, float>();

		/// <summary>
		/// On .NET, string.GetHashCode can differ between runs, unlike Unity's hash, which is the
		/// same for a name every time.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }
		public void SetBool(string name, bool value) { flags[name] = value; }
		public bool GetBool(string name) { return flags.TryGetValue(name, out bool v) && v; }
		public void SetFloat(string name, float value) { numeros[name] = value; }
		public float GetFloat(string name) { return numeros.TryGetValue(name, out float v) ? v : 0; }
		/// <summary>
		/// Starts no transition here; Unity cross-fades to the state.
		/// </summary>
		public void CrossFade(int stateNameHash, float transitionDuration) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }

		internal override string Estado() {
			return string.Concat(flags.Where(f => f.Value).Select(f => " " + f.Key))
				+ string.Concat(numeros.Where(n => n.Value != 0).Select(n => " " + n.Key + "=" + n.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>While enabled, walks its object straight toward destination at a steady speed.</summary>
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;

		void Update() {
			Vector3 falta = destination - transform.position;
			// Walks a straight line at 3.5 units a second, 0.07 a frame, with no path around
			// obstacles; Unity's agent follows a path over the NavMesh.
			float distancia = Vector3.Distance(destination, transform.position), paso = 3.5f * Time.deltaTime;
			transform.position = distancia <= paso ? destination : Vector3.Mas(transform.position, falta * (paso / distancia));
		}
	}

	public class ParticleSystem : Component {
		public float startSpeed = 5;
		public bool enableEmission = true;

		internal override string Estado() {
			return " startSpeed " + startSpeed.ToString("F2", CultureInfo.InvariantCulture) + (enableEmission ? " emitting" : "");
		}
	}

	public class ParticleEmitter : Component {
		public bool emit;
		internal override string Estado() { return emit ? " emitting" : ""; }
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		internal override string Estado() { return " \"" + text + "\""; }
	}

	public class Scrollbar : Component {
		float valor;
		public float size { get { return valor; } set { valor = Math.Clamp(value, 0, 1); } }
		internal override string Estado() { return " size " + valor.ToString("F2", CultureInfo.InvariantCulture); }
	}
}
