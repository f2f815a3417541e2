// The weapons reach the zombie, and its wounds.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test calls Empieza first, so it starts from a freshly built scene with reset preferences.
/// </summary>
public class Armas : Partida {
	[Fact]
	public void RifleFiresThirtyThenReloads() {
		Empieza();
		// (400,305) maps to (0,1.05), the spine bone, so the first shot hits.
		Assert.Contains("sound RuidoImpacto", Juega("press 400 305", "release 400 305"));
		Assert.True(Objeto("M4_Anim").GetComponent<Animator>().GetBool("Shoot"));
		// Ten frames of 0.02 seconds, the 0.2 seconds for which AnimaDisparo holds Shoot.
		Juega("wait 0.2");
		// After the first shot, 29 more empty the 30-round clip.
		for (int i = 1; i < 30; i++) Juega(Disparo(400, 305));
		Assert.Equal("0", Texto("Balas"));
		string o = Juega("press 400 305", "release 400 305");
		Assert.DoesNotContain("RuidoImpacto", o);
		Assert.True(Objeto("M4_Anim").GetComponent<Animator>().GetBool("Recarga"));
		// The test expects the clip to refill between 2.4 and 2.6 seconds, around the 2.5 seconds
		// for which AnimaDisparo holds Recarga.
		Juega("wait 2.4");
		Assert.Equal("0", Texto("Balas"));
		Juega("wait 0.2");
		Assert.Equal("30", Texto("Balas"));
	}

	[Fact]
	public void ReleasesOutsideTheRulesDoNotFire() {
		Empieza();
		// A release at another height, one at x 750, one while Menu is active and one while Canvas
		// is inactive must each make no impact.
		string o = Juega("press 400 305", "release 400 100", "release 750 305", "on Menu", "release 400 305", "off Menu",
			"off Canvas", "release 400 305", "on Canvas");
		Assert.DoesNotContain("RuidoImpacto", o);
		o = Juega("release 400 305", "release 400 305", "wait 0.2", "release 400 305");
		// A release one frame after a shot is ignored; after 0.2 seconds the next one fires, so
		// two impacts in all.
		Assert.Equal(2, Regex.Matches(o, "RuidoImpacto").Count);
		Assert.DoesNotContain("RuidoImpacto", Juega("send zombie QuitaVida 1000", "release 400 305"));
	}

	[Fact]
	public void BowNocksShootsAndWaitsASecond() {
		Empieza();
		// (400,365) maps to (0,1.65), the head bone; pressing with the bow shows the arrow.
		Juega("off M4A1", "off M4_Anim", "on Arco", "press 400 365");
		Assert.True(Objeto("Flecha").active);
		Assert.Contains("sound RuidoImpacto", Juega("wait 0.1", "release 400 365"));
		Assert.False(Objeto("Flecha").active);
		Assert.Equal(0.8f, Barra, 3);
		// Half a second after a shot the bow makes no impact, but it does after a further second.
		Assert.DoesNotContain("RuidoImpacto", Juega("press 400 365", "wait 0.5", "release 400 365"));
		Assert.Contains("RuidoImpacto", Juega("press 400 365", "wait 1", "release 400 365"));
	}

	[Fact]
	public void FlamethrowerBurnsOnlyWithFuel() {
		Empieza();
		Juega("off M4A1", "off M4_Anim", "on LanzaLLamas", "press 400 305", "release 400 305");
		Assert.False(Objeto("Ardo").active);
		// The trailing 2 reaches RecibeGasolina as its argument; one burst leaves the counter at
		// 1.
		Juega("send Main Camera RecibeGasolina 2", "press 400 305", "release 400 305");
		Assert.Equal("1", Texto("Gasolina"));
		Assert.True(Objeto("Ardo").active);
		Assert.True(Flag("Anda"));
		Juega("wait 2");
		Assert.InRange(Barra, 0.89f, 0.91f);
		// From the origin to Cube1 at (3,0,4) is 5 units, about 1.43 seconds at the stub agent's
		// 3.5 units a second, so 2 seconds is enough.
		Assert.True(Lejos("zombie", "Cube1") < 0.01f);
		Juega("send zombie QuitaVida 700", "wait 7");
		Assert.Equal("The zombies killed you. Press to retry.", Texto("PanelInfo"));
	}

	[Fact]
	public void HitsScoreWoundSeverAndKill() {
		Empieza();
		Assert.Contains("sound RuidoImpacto", Juega("press 400 365", "release 400 365"));
		Assert.Equal(0.8f, Barra, 3);
		Assert.True(Flag("Impacto"));
		Juega("wait 0.2");
		Assert.Contains("RuidoPota", Juega(Disparo(400, 365)));
		Juega(Disparo(400, 305));
		Assert.Equal(0.58f, Barra, 3);
		// (455,305) maps to (0.55,1.05), the left forearm; its mesh survives one hit.
		Juega(Disparo(455, 305));
		Assert.True(Objeto("mesh_L_Forearm").active);
		// (460,280) maps to (0.6,0.8), the left hand; severing it hides mesh_L_Hand and drops one
		// ManoIzq clone.
		Juega(Disparo(460, 280));
		Assert.False(Objeto("mesh_L_Hand").active);
		Assert.Equal(1, Cuantos("ManoIzq(Clone)"));
		Juega(Disparo(455, 305));
		Assert.False(Objeto("mesh_L_Forearm").active);
		Assert.Equal(3, Cuantos("sangre(Clone)"));
		Assert.Equal("1", Texto("Puntos"));
		Juega(Disparo(400, 365).Concat(Disparo(400, 365)).ToArray());
		// PanelInfo is still inactive, so Find gives null; the next head hit empties the bar and
		// shows it.
		Assert.Null(GameObject.Find("PanelInfo"));
		Juega(Disparo(400, 365));
		Assert.Equal(0, Barra);
		Assert.True(GameObject.Find("PanelInfo"));
	}

	[Fact]
	public void BloodStopsFreesItsSlotOnceAndGoes() {
		Empieza();
		Juega(Disparo(400, 305));
		ParticleSystem sangre = Objeto("sangre(Clone)").GetComponent<ParticleSystem>();
		Assert.DoesNotContain("baja sangre", Juega("wait 4.6"));
		// The single "baja sangre" message falls between 5.0 and 6.8 seconds after the hit.
		Assert.Single(Regex.Matches(Juega("wait 0.4", "wait 1.4"), "baja sangre"));
		Assert.False(sangre.enableEmission);
		Assert.Equal(1, Cuantos("sangre(Clone)"));
		Juega("wait 0.6");
		Assert.Equal(0, Cuantos("sangre(Clone)"));
		Juega(Disparo(400, 305).Concat(Disparo(400, 305)).Concat(Disparo(400, 305)).Concat(Disparo(400, 305)).ToArray());
		// Four spine hits leave three blood clones.
		Assert.Equal(3, Cuantos("sangre(Clone)"));
	}
}
