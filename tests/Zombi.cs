// The zombie's scene, its care, its death and the menu.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Zombi : Partida {
	/// <summary>
	/// Accessory objects in the scene; the tests read each one's active flag to see which
	/// accessories the save turned on.
	/// </summary>
	static string[] complementos = { "Gafas1", "Gafas2", "Gafas3", "Sombrero1", "Sombrero2", "Sombrero3", "Daga", "Nariz" };

	[Fact]
	public void StartShowsTheSave() {
		// The save is a space-separated list of key=value pairs, and the second argument is the
		// locale. Each Actual key picks one variant, so Gafas2 and Sombrero3 are expected, while
		// DagaActual=0 leaves the dagger hidden.
		Empieza("Nombre=123481kj Gafas=1 GafaActual=2 Sombreros=1 SombreroActual=3 Dagas=1 DagaActual=0 Nariz=1 NarizActual=1", "fr_FR.UTF-8");
		// The saved name is not what shows here: the label is expected to read "Zombie".
		Assert.Equal("Zombie", Texto("Nombre"));
		Assert.Equal(1, Barra);
		Assert.Equal(new[] { "Gafas2", "Sombrero3", "Nariz" }, complementos.Where(c => Objeto(c).active));
		// With no Musica key in the save, the camera's music source is expected to start muted.
		Assert.True(Objeto("Main Camera").GetComponent<AudioSource>().mute);
		Juega("send zombie QuitaVida 1000");
		Assert.Equal("Les zombies vous ont tué. Cliquez pour réessayer.", Texto("PanelInfo"));
	}

	/// <summary>
	/// Dutch and Swedish stand for locales with no text of their own, so the death message is
	/// expected in English.
	/// </summary>
	[Theory]
	[InlineData("nl_NL.UTF-8")]
	[InlineData("sv_SE.UTF-8")]
	public void OtherLanguagesFallBackToEnglish(string lang) {
		Empieza("Nombre=Ana Musica=1", lang);
		Assert.Equal("Ana", Texto("Nombre"));
		Assert.False(Objeto("Main Camera").GetComponent<AudioSource>().mute);
		Assert.DoesNotContain(complementos, c => Objeto(c).active);
		Juega("send zombie QuitaVida 1000");
		Assert.Equal("The zombies killed you. Press to retry.", Texto("PanelInfo"));
	}

	[Fact]
	public void FourthRayBurstRevives() {
		Empieza("Musica=1");
		Juega("send Main Camera SetObjeto 0", "press 700 500", "release 700 500");
		Assert.False(Objeto("Rayos").active);
		Juega("send zombie QuitaVida 500", "press 400 305", "wait 0.1");
		Assert.True(Objeto("Rayos").active);
		Assert.True(Flag("Die"));
		Assert.DoesNotContain("RuidoRevive", Juega("wait 2.1", "press 400 305", "wait 2.1", "press 400 305", "wait 2.1"));
		Assert.False(Objeto("Rayos").active);
		string o = Juega("press 400 305", "wait 2.1");
		Assert.Contains("sound RuidoRevive", o);
		Assert.Contains("sound Ruido\n", o);
		Assert.Equal(1, Barra);
		Assert.Equal(1, Cuantos("vomito(Clone)"));
		Juega("send zombie QuitaVida 10");
		// Life is on a scale of 1000, so a hit of 10 takes 10/1000 = 0.01 off the bar, leaving
		// 0.99.
		Assert.Equal(0.99f, Barra, 3);
	}

	[Fact]
	public void FeedingSpendsABrain() {
		// With one brain saved, the first feeding hides the food bucket until some time between
		// 0.6 and 0.8 s. A second Come or a Reanima during that meal plays no water sound and
		// shows no rays.
		Empieza("Cerebros=1");
		Juega("send zombie QuitaVida 300", "send zombie Come", "wait 0.6");
		Assert.False(Objeto("CuboComida").active);
		Juega("wait 0.2");
		Assert.True(Objeto("CuboComida").active);
		Assert.DoesNotContain("RuidoAgua", Juega("send zombie Come", "send zombie Reanima", "wait 1"));
		Assert.False(Objeto("Rayos").active);
		Juega("wait 3.5");
		Assert.False(Objeto("CuboComida").active);
		Assert.Equal(1, Barra);
		// No brains are left now, so feeding does not heal: 1 − 300/1000 leaves the bar at 0.7.
		Assert.DoesNotContain("RuidoAgua", Juega("send zombie QuitaVida 300", "send zombie Come", "wait 5"));
		Assert.Equal(0.7f, Barra, 3);
	}

	[Fact]
	public void WalksToTheClickThenAttacks() {
		Empieza();
		Juega("right 700 200");
		Assert.True(Flag("Anda"));
		Juega("wait 2");
		Assert.False(Flag("Anda"));
		Assert.True(Lejos("zombie", "Cube1") < 0.51f);
		Juega("key F");
		Assert.True(Flag("Ataca"));
		Juega("wait 2");
		Assert.False(Flag("Ataca"));
		Assert.True(Lejos("zombie", "Cube1") < 0.01f);
	}

	[Fact]
	public void ASpiderEveryFifteenSeconds() {
		Empieza();
		Juega("wait 1");
		Assert.Equal(0, Cuantos("SpiderGris"));
		Assert.DoesNotContain("RuidoAleatorio", Juega("wait 13.9"));
		Assert.Contains("sound RuidoAleatorio", Juega("wait 1"));
		Assert.Equal(1, Cuantos("SpiderGris"));
		Juega("wait 15");
		Assert.Equal(2, Cuantos("SpiderGris"));
	}

	[Fact]
	public void ScoreNeverDropsBelowZero() {
		Empieza();
		// Spiders add points and QuitaPuntos takes them away: 5 − 3 = 2, and losing points also
		// flashes PanelToca.
		Juega("send zombie SpiderGris 5", "send zombie QuitaPuntos 3");
		Assert.Equal("2", Texto("Puntos"));
		Assert.True(Objeto("PanelToca").active);
		// Taking 10 from 2 stops at 0 rather than going negative.
		Juega("send zombie QuitaPuntos 10");
		Assert.Equal("0", Texto("Puntos"));
		Juega("send zombie VideoVisto 4");
		Assert.Equal("4", Texto("Puntos"));
		Assert.Contains("puntos=4", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void PlayerHitFlashesAndLowersLife() {
		Empieza();
		// A hit of 300 drops the bar to 0.7 and flashes the panel for less than 0.1 s. A further
		// 700 empties the bar and shows the death panel.
		Juega("send zombie QuitaVida 300");
		Assert.True(Objeto("PanelToca").active);
		Assert.Equal(0.7f, Barra, 3);
		Juega("wait 0.1");
		Assert.False(Objeto("PanelToca").active);
		Juega("send zombie QuitaVida 700");
		Assert.True(Objeto("PanelInfo").active);
	}

	[Fact]
	public void DeathHappensOnceAndTheBodyStays() {
		Empieza();
		// Muere after a lethal hit must not repeat the fall sound or the ad.
		string o = Juega("send zombie QuitaVida 1000", "send zombie Muere");
		Assert.Single(Regex.Matches(o, "RuidoCaida"));
		Assert.Single(Regex.Matches(o, "full-screen ad shown"));
		Juega("wait 0.5");
		Assert.True(Flag("Muerte1"));
		// After death the body is pinned at the origin, so moving it by hand is undone on the next
		// frame.
		Objeto("zombie").transform.position = new Vector3(0, 0, 4);
		Juega("wait 0.1");
		Assert.Equal(default(Vector3), Objeto("zombie").transform.position);
	}

	[Fact]
	public void EscapeSavesAndLeaves() {
		Empieza();
		// With the Canvas off, Escape does nothing.
		Assert.DoesNotContain("RuidoAtaca", Juega("send zombie SpiderGris 7", "off Canvas", "key Escape", "on Canvas"));
		string o = Juega("key Escape");
		Assert.Contains("sound RuidoAtaca\nad: full-screen ad shown\nad: all ads hidden", o);
		Assert.True(Objeto("PanelLoading").active);
		Assert.Contains("puntos=7", File.ReadAllText("PlayerPrefs.txt"));
		// The scene keeps running for another 1.4 s after Escape and has finished by 1.6 s.
		Assert.True(Escena.Ejecuta("wait 1.4"));
		Assert.False(Escena.Ejecuta("wait 0.2"));
	}

	[Fact]
	public void RetryStartsAgain() {
		Empieza("Nombre=Ana");
		Juega("send zombie QuitaVida 1000", "send zombie Reinicia");
		Assert.Equal(1, Barra);
		Assert.False(Objeto("PanelInfo").active);
		Assert.Equal("Ana", Texto("Nombre"));
	}

	[Fact]
	public void QualityCycles() {
		Empieza();
		string o = Juega(Enumerable.Repeat("send zombie SetQuality", 6).ToArray());
		// Six calls step the quality level through 1 to 5 and then wrap back to 0.
		Assert.Equal("123450", string.Concat(Regex.Matches(o, @"quality level (\d)").Select(m => m.Groups[1].Value)));
	}

	[Fact]
	public void RestAndBurnPoses() {
		Empieza();
		Juega("right 700 200", "send zombie PonReposo");
		Assert.False(Flag("Anda"));
		Juega("send zombie Ardiendo");
		Assert.True(Flag("Impacto2"));
		Assert.True(Objeto("Ardo").active);
		Juega("wait 0.3");
		Assert.False(Flag("Impacto2"));
	}

	[Fact]
	public void ContactsAreLogged() {
		Empieza();
		// The collision handlers are called directly, and each one logs the other object's name
		// once.
		Animation_S zombie = (Animation_S)Objeto("zombie").GetComponent("Animation_S");
		zombie.OnTriggerEnter(Objeto("Cube1").GetComponent<CapsuleCollider>());
		zombie.OnCollisionEnter(new Collision { gameObject = Objeto("Cube1") });
		Assert.Equal(2, Regex.Matches(Juega(), "Cube1").Count);
	}
}
