// Stand-in for Unity, not the engine: one static scene of objects and components that runs frames
// with a fixed time step, messages, coroutines and level loads, as the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's part, not Unity's API: load the scene, run frames.</summary>
	public static class Host {
		internal static List<GameObject> escena = new List<GameObject>();
		static List<(MonoBehaviour mb, IEnumerator rutina, float hora)> rutinas = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static List<(GameObject g, float hora)> destruir = new List<(GameObject, float)>();
		internal static int cuadros, cuadrosNivel;
		internal static string nivel, siguiente;
		static Action monta;

		public static IEnumerable<GameObject> Scene { get { return escena; } }

		/// <summary>Registers the scene that builds as the level, loads it and runs its first frame;
		/// PlayerPrefs are read here.</summary>
		public static void Load(string level, Action build) {
			nivel = level;
			monta = build;
			PlayerPrefs.Lee();
			Carga();
		}

		static bool Carga() {
			escena.Clear();
			rutinas.Clear();
			destruir.Clear();
			cuadrosNivel = 0;
			monta();
			return Frame();
		}

		/// <summary>An object outside the scene, for Instantiate: Find never sees it and it never updates.</summary>
		public static GameObject Prefab(string name, params Component[] parts) {
			GameObject g = new GameObject(name, parts);
			escena.Remove(g);
			return g;
		}

		/// <summary>Runs one frame; false once another level has been loaded.</summary>
		public static bool Frame() {
			cuadros++;
			cuadrosNivel++;
			foreach (string fase in new[] { "Awake", "Start", "FixedUpdate", "Update" })
				foreach (GameObject g in escena.ToList())
					foreach (Behaviour b in g.componentes.OfType<Behaviour>().ToList()) {
						if (!g.active || g.destruido || !b.enabled && fase != "Awake") continue;
						if (fase == "Awake") b.Despierta();
						else if (fase != "Start") Llama(b, fase);
						else if (!b.iniciado) {
							b.iniciado = true;
							Llama(b, fase);
						}
					}
			foreach (var r in rutinas.ToList())
				if (r.hora <= Time.time && r.mb.gameObject.active && rutinas.Remove(r)) Avanza(r.mb, r.rutina);
			foreach (var d in destruir.ToList())
				if (d.hora <= Time.time) {
					destruir.Remove(d);
					d.g.destruido = true;
					escena.Remove(d.g);
					rutinas.RemoveAll(r => r.mb.gameObject == d.g);
				}
			Input.Give();
			if (siguiente == null) return true;
			string n = siguiente;
			siguiente = null;
			Debug.Log("LoadLevel " + n);
			// A load of any level but the registered one ends the run with false instead of
			// loading it.
			return n == nivel && Carga();
		}

		internal static object Llama(Component c, string metodo, object valor = null) {
			MethodInfo m = c.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try {
				return m == null ? null : m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { valor });
			} catch (TargetInvocationException e) {
				Debug.Log("error: " + e.InnerException);
				return null;
			}
		}

		internal static void Avanza(MonoBehaviour mb, IEnumerator rutina) {
			if (rutina.MoveNext()) rutinas.Add((mb, rutina, Time.time + ((rutina.Current as WaitForSeconds)?.segundos ?? 0)));
		}
	}

	public class Object {
		public string name;
		internal bool destruido;

		public static implicit operator bool(Object o) { return o != null && !o.destruido; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			GameObject copia = new GameObject(o.name + "(Clone)") { tag = o.tag, active = o.active };
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			// Components are copied shallowly and children are not copied; Unity clones the whole
			// hierarchy and points references within it at the copies.
			foreach (Component c in o.componentes) copia.Pon((Component)c.MemberwiseClone());
			foreach (Behaviour b in copia.componentes.OfType<Behaviour>()) b.Despierta();
			return copia;
		}

		public static void Destroy(Object obj, float t) {
			Host.destruir.Add(((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform = new Transform();
		internal List<Component> componentes = new List<Component>();

		public GameObject(string name, params Component[] parts) {
			this.name = name;
			transform.gameObject = this;
			foreach (Component c in parts) Pon(c);
			Host.escena.Add(this);
		}

		internal void Pon(Component c) {
			c.gameObject = this;
			componentes.Add(c);
		}

		public static GameObject Find(string name) {
			return Host.escena.FirstOrDefault(g => g.active && g.name == name);
		}

		public void SetActive(bool value) { active = value; }

		public Component GetComponent(string type) {
			return componentes.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component {
			return componentes.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A method that no component has is silently skipped here; Unity's SendMessage by default
		/// logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour m in componentes.OfType<MonoBehaviour>().ToList())
				if (Host.Llama(m, methodName, value) is IEnumerator rutina) m.StartCoroutine_Auto(rutina);
		}

		/// <summary>What the player sees of it: its place when not at the origin, and what its components hold.</summary>
		public override string ToString() {
			Vector3 p = transform.position, r = transform.rotation.eulerAngles;
			return name + (p.Equals(default(Vector3)) ? "" : " at " + p) + (r.Equals(default(Vector3)) ? "" : " turned " + r)
				+ string.Concat(componentes.Select(c => c.Estado()));
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		internal virtual string Estado() { return ""; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool despierto, iniciado;

		internal void Despierta() {
			if (despierto) return;
			despierto = true;
			Host.Llama(this, "Awake");
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			StartCoroutine_Auto(Llama(methodName, time));
		}

		IEnumerator Llama(string metodo, float segundos) {
			yield return new WaitForSeconds(segundos);
			Host.Llama(this, metodo);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) {
			Host.Avanza(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class WaitForSeconds {
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	/// <summary>A child keeps its place relative to its parent; the parent's rotation is not applied.</summary>
	public class Transform : Component {
		Vector3 local;
		Transform padre;
		public Quaternion rotation;

		public Vector3 position {
			get { return padre == null ? local : Vector3.Mas(padre.position, local); }
			set { local = padre == null ? value : value - padre.position; }
		}

		public Transform parent {
			get { return padre; }
			set {
				Vector3 p = position;
				padre = value;
				position = p;
			}
		}

		public void Translate(Vector3 translation) { position = Vector3.Mas(position, translation); }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation.eulerAngles = Vector3.Mas(rotation.eulerAngles, new Vector3(xAngle, yAngle, zAngle));
		}
	}
}
