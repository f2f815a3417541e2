// Plays the scene that example/ builds as a player does, and reads what the player sees and hears.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Partida {
	StringWriter salida = new StringWriter();

	/// <summary>Starts the scene with these saved preferences (key=value, space-separated) and this LANG.</summary>
	protected void Empieza(string prefs = "", string lang = "en_US.UTF-8") {
		File.WriteAllText("PlayerPrefs.txt", prefs.Replace(' ', '\n'));
		Environment.SetEnvironmentVariable("LANG", lang);
		Console.SetOut(salida);
		Escena.Arranca();
		salida.GetStringBuilder().Clear();
	}

	/// <summary>Plays these input lines and gives what was printed since the last call.</summary>
	protected string Juega(params string[] lineas) {
		foreach (string l in lineas) Escena.Ejecuta(l);
		string o = salida.ToString();
		salida.GetStringBuilder().Clear();
		return o;
	}

	protected static string[] Disparo(int x, int y) { return new[] { "press " + x + " " + y, "release " + x + " " + y, "wait 0.2" }; }
	protected static GameObject Objeto(string nombre) { return Host.Scene.First(g => g.name == nombre); }
	protected static int Cuantos(string nombre) { return Host.Scene.Count(g => g.name == nombre); }
	protected static string Texto(string nombre) { return Objeto(nombre).GetComponent<Text>().text; }
	protected static float Barra { get { return Objeto("BarraEnergia").GetComponent<Scrollbar>().size; } }
	protected static bool Flag(string flag) { return Objeto("zombie").GetComponent<Animator>().GetBool(flag); }
	protected static float Lejos(string a, string b) { return Vector3.Distance(Objeto(a).transform.position, Objeto(b).transform.position); }
}
