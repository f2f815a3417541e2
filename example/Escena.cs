// The start: the host's part for the zombie scene and no more. It builds the scene that the scripts
// look up, sets their fields as the editor's inspector would (clips and prefabs are blank
// placeholders), runs frames and takes the player's input from standard input, a command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the zombie scene for the stub host and plays it from text commands. Monta creates the
/// zombie with its hit bones, limb meshes, effect objects, off-scene prefabs and interface, then
/// the camera that carries the RayCast script and the weapons, and fills the scripts' fields along
/// the way. Arranca hands Monta to Host.Load, which calls it now and again on every reload of the
/// level. Ejecuta turns one command into input events and frames. Main feeds it standard input
/// until the input ends or the game leaves the scene.
/// </summary>
public static class Escena {
	static GameObject Pon(string nombre, Transform padre, Vector3 sitio, bool activo, params Component[] partes) {
		GameObject g = new GameObject(nombre, partes) { active = activo };
		// Position is set before parent: the stub's parent setter keeps the world position, so
		// sitio is a world place rather than an offset, and the child then moves with its parent.
		g.transform.position = sitio;
		g.transform.parent = padre;
		return g;
	}

	static Text Texto(string nombre, string valor) {
		Text t = new Text { text = valor };
		// The object joins the scene when it is constructed, so only its Text needs to be kept.
		new GameObject(nombre, t);
		return t;
	}

	static GameObject Mancha(string tag) {
		// A prefab stays out of the scene, so Find never sees it and only its clones run.
		GameObject g = Host.Prefab(tag, new ParticleSystem { startSpeed = 1 }, new stopLeak());
		g.tag = tag;
		return g;
	}

	/// <summary>The scene, at the positions that the README's pixel mapping gives.</summary>
	public static void Monta() {
		Animation_S z = new Animation_S();
		RayCast r = new RayCast();
		// The zombie root stays at the origin; its Animator and NavMeshAgent are also stored in
		// the script's fields as they are attached.
		Transform t = new GameObject("zombie", z, z.anim = new Animator(), z.Navega = new NavMeshAgent(), new AudioSource()).transform;
		string[] huesos = { "Bip01 Head", "Neck1", "Bip01 Spine", "Bip01 R UpperArm", "Bip01 R Forearm", "Bip01 R Hand", "Bip01 L Forearm", "Bip01 L Hand" };
		// Bone offsets from the zombie. With the camera at (0,1,-10), an 800x600 screen and 100
		// pixels a unit, screen (400,305) meets (0,1.05), the spine, and (460,280) meets
		// (0.6,0.8), the left hand.
		float[] x = { 0, 0, 0, -.45f, -.55f, -.6f, .55f, .6f }, y = { 1.65f, 1.45f, 1.05f, 1.3f, 1.05f, .8f, 1.05f, .8f };
		for (int i = 0; i < huesos.Length; i++) {
			// Radii are 0.15 for the head, 0.05 for the neck, 0.3 for the spine and 0.1 for each
			// limb bone; the Zombie tag is what the weapons check on a hit.
			Pon(huesos[i], t, new Vector3(x[i], y[i], 0), true, new CapsuleCollider { radius = i == 0 ? .15f : i == 1 ? .05f : i == 2 ? .3f : .1f }).tag = "Zombie";
			// Only limb bones (i > 2) get a mesh object; "Bip01 L Hand" becomes "mesh_L_Hand".
			if (i > 2) Pon(huesos[i].Replace("Bip01 ", "mesh_").Replace(' ', '_'), t, new Vector3(x[i], y[i], 0), true);
		}
		// The zombie and the RayCast script share one Boca object, as they share the prefabs
		// below.
		z.Boca = r.Boca = Pon("Boca", t, new Vector3(0, 1.55f, -.15f), true);
		z.Ardo = Pon("Ardo", t, default, false);
		z.Rayos = Pon("Rayos", t, default, false);
		z.CuboComida = Pon("CuboComida", t, default, false);
		Pon("Humo", t, default, true, z.Humo = new ParticleEmitter());
		Pon("Borbotea", t, default, true, z.Borbotea = new ParticleSystem { enableEmission = false });
		z.Complementos = new[] { "Gafas1", "Gafas2", "Gafas3", "Sombrero1", "Sombrero2", "Sombrero3", "Daga", "Nariz" }.Select(n => Pon(n, t, default, true)).ToArray();
		z.blood = r.blood = Mancha("sangre");
		z.Vomito = r.Vomito = Mancha("vomito");
		z.bloodWound = r.bloodWound = Host.Prefab("herida");
		z.Spider = Host.Prefab("Spider");
		z.ManoIzq = Host.Prefab("ManoIzq");
		z.ManoDer = Host.Prefab("ManoDer");
		z.AntebrazoIzq = Host.Prefab("AntebrazoIzq");
		z.AntebrazoDer = Host.Prefab("AntebrazoDer");
		z.BrazoDer = Host.Prefab("BrazoDer");
		// Every public AudioClip field of both scripts gets a clip named after the field, so the
		// stub's PlayOneShot prints lines such as "sound RuidoImpacto".
		foreach (Component c in new Component[] { z, r })
			foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip))) f.SetValue(c, new AudioClip { name = f.Name });

		new GameObject("Canvas", z.CanvasObj = r.CanvasObj = new Canvas());
		z.NombreRotul = Texto("Nombre", "");
		z.Puntos = Texto("Puntos", "");
		r.infoBalas = Texto("Balas", "30");
		r.infoGasolina = Texto("Gasolina", "0");
		new GameObject("BarraEnergia", z.BarraEnergia = new Scrollbar());
		// PanelInfo starts inactive, so GameObject.Find returns null for it until it is shown.
		z.PanelInfo = Pon("PanelInfo", null, default, false, z.TextoInfo = new Text());
		z.PanelLoading = Pon("PanelLoading", null, default, false);
		z.PanelToca = new GameObject("PanelToca");
		r.Menu = Pon("Menu", null, default, false);
		new GameObject("publicidadadmob", new Menu());
		// The flamethrower test expects the burning zombie to end up at this cube.
		new GameObject("Cube1", new CapsuleCollider()).transform.position = new Vector3(3, 0, 4);

		r.zombie = GameObject.Find("zombie");
		// The RayCast script rides on the camera, which is tagged MainCamera so that Camera.main
		// finds it.
		Transform camara = Pon("Main Camera", null, new Vector3(0, 1, -10), true, new Camera(), new AudioSource(), r).transform;
		camara.gameObject.tag = "MainCamera";
		Vector3 mano = new Vector3(.2f, .8f, -9.5f);
		// Only the M4 pair is active at the start; the other weapons are switched on with "on".
		Pon("M4A1", camara, mano, true, new rifleasalto());
		Pon("M4_Anim", camara, mano, true, new Animator(), new AnimaDisparo());
		Pon("Ak-47", camara, mano, false, new rifleasalto());
		Pon("AK47_Anim", camara, mano, false, new Animator(), new AnimaDisparo());
		// Only the bow's script gets a Flecha, so only the bow shows an arrow.
		rifleasalto arco = new rifleasalto();
		Pon("Arco", camara, mano, false, arco);
		arco.Flecha = Pon("Flecha", camara, mano, false);
		Pon("LanzaLLamas", camara, mano, false, new lanzallamas());
	}

	public static void Arranca() {
		// Host.Load keeps Monta and calls it again each time this level reloads.
		Host.Load("zombies", Monta);
	}

	/// <summary>Carries out one line of the player's input; false once the game has left the scene.</summary>
	public static bool Ejecuta(string linea) {
		// A blank line gives no words, and FirstOrDefault's null then falls through to the usage
		// text.
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string resto = string.Join(" ", p.Skip(1));
		switch (p.FirstOrDefault()) {
			case "press": case "release": case "right":
				Input.mousePosition = new Vector3(float.Parse(p[1]), float.Parse(p[2]), 0);
				// "right" gives only a press of button 1, with no release.
				Input.Give(p[0] == "press" ? "down0" : p[0] == "release" ? "up0" : "down1");
				return Host.Frame();
			case "key":
				Input.Give(resto);
				return Host.Frame();
			case "send":
				// If the last word is an integer, it is passed as the argument: "send Main Camera
				// RecibeGasolina 2" calls RecibeGasolina(2) on "Main Camera". Otherwise n is 0.
				bool numero = int.TryParse(p.Last(), out int n);
				string[] q = p.Skip(1).Take(p.Length - (numero ? 2 : 1)).ToArray();
				GameObject.Find(string.Join(" ", q.SkipLast(1)))?.SendMessage(q.Last(), n);
				return Host.Frame();
			case "on": case "off":
				// This searches every object, inactive ones included, unlike GameObject.Find, so
				// "on Menu" can bring back a hidden object; no frame runs.
				Host.Scene.FirstOrDefault(g => g.name == resto)?.SetActive(p[0] == "on");
				return true;
			case "wait":
				// "wait 0.2" runs round(0.2 / 0.02) = 10 frames and returns false at the first
				// frame that leaves the scene.
				for (int i = (int)Math.Round(float.Parse(resto, CultureInfo.InvariantCulture) / Time.deltaTime); i > 0; i--)
					if (!Host.Frame()) return false;
				return true;
			case "show":
				foreach (GameObject g in Host.Scene.Where(g => g.active)) Console.WriteLine(g.ToString());
				return true;
		}
		Console.WriteLine("press X Y | release X Y | right X Y | key Escape|F | send OBJECT METHOD [N] | on|off OBJECT | wait SECONDS | show");
		return true;
	}

	static void Main() {
		Arranca();
		string linea;
		// Each line is echoed before it runs, so the output reads as a transcript.
		while ((linea = Console.ReadLine()) != null) {
			Console.WriteLine("> " + linea);
			if (!Ejecuta(linea)) break;
		}
	}
}
