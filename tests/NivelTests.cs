using System.Linq;
using UnityEngine;
using Xunit;

public class NivelTests : Juego
{
	static readonly string[] Plantillas = {"", "Coin", "Iman", "Escudo", "Turbo", "Puntos2X", "Obs1", "Obs2", "Obs3"};

	static ConstructorA Constructor()
	{
		return GameObject.Find("Directional light").GetComponent<ConstructorA>();
	}

	[Fact]
	public void ElegirUnNivelCargaSuEscenaYColocaSuTrazado()
	{
		ConHud();
		ConstructorA constructor = Nivel(1);
		Assert.Equal(0, constructor.EscenaId);

		// To the right lane, clear of the centre lane's first obstacle, until the second pass of the
		// layout (from z = 90) is placed.
		Engine.Press(KeyCode.D);
		Assert.True(Hasta(() => Jugador.PosZ > 66, 400));
		Assert.True(Jugador.Tiempochoque <= 0);

		int[,] op = LevelConfig.LoadLevel("level_1");
		for (int fila = 0; fila < 15; fila++)
		{
			for (int carril = 0; carril < 3; carril++)
			{
				float x = (carril - 1) * Jugador.DistCarril, z = 90 + 4 * fila;
				string[] aqui = Engine.Scene.Where(g => g.name.EndsWith("(Clone)") && g.GetComponent<PowerUp>() != null
					&& g.transform.position.x == x && g.transform.position.z == z).Select(g => g.name).ToArray();
				Assert.Equal(op[carril, fila] == 0 ? new string[0] : new[] {Plantillas[op[carril, fila]] + "(Clone)"}, aqui);
			}
		}

		// Passed items go: nothing of the layout stays more than 10 units behind the runner.
		Assert.DoesNotContain(Engine.Scene, g => g.GetComponent<PowerUp>() != null && !g.GetComponent<PowerUp>().Prime
			&& g.transform.position.z < Jugador.PosZ - 10.5f);
		// Every pooled module is in use and every sector pool has a piece placed beside the track.
		Assert.All(constructor.Modulos, m => Assert.True(m.transform.position.z >= 0));
		Assert.Equal(6, constructor.Modulos.Select(m => m.transform.position.z).Distinct().Count());
		Assert.Contains(constructor.SecAs.Concat(constructor.SecBs).Concat(constructor.SecCs).Concat(constructor.SecDs),
			s => s.Asignado && System.Math.Abs(s.transform.position.x) >= constructor.DistMinX);
	}

	[Fact]
	public void CambiarNivelLlevaCadaNivelASuEscena()
	{
		ConHud();
		Hud.load_level(1);
		Frames(3);
		GameObject caverna = GameObject.Find("Directional light");
		Assert.Equal(0, Constructor().EscenaId);

		// 6 / 6 is exactly 1: still the cave, with no reload.
		Hud.load_level(6);
		Frames(3);
		Assert.Same(caverna, GameObject.Find("Directional light"));

		Hud.load_level(7);
		Frames(3);
		Assert.Equal(1, Constructor().EscenaId);

		Hud.load_level(24);
		Frames(3);
		Assert.Equal(3, Constructor().EscenaId);

		Hud.load_level(25);
		Frames(3);
		Assert.Equal(4, Constructor().EscenaId);
	}

	[Fact]
	public void LasEscenasDeVueloCambianLaPielYMuestranLasAlas()
	{
		ConHud();
		GameObject aguila = GameObject.Find("Eagle");

		// The sky (scene 2) flies: an ordinary skin becomes the scene's own flying skin.
		Hud.load_level(13);
		Frames(3);
		Assert.True(Jugador.Volador);
		Assert.Equal(2, Jugador.skinCurrent);
		Assert.True(Jugador.AlasDer.renderer.enabled);
		Assert.Equal(Jugador.SkinFlyTexture[2], aguila.renderer.material.GetTexture("_MainTex").name);
		Assert.Equal(Jugador.SkinTexture[2], GameObject.Find("polySurface11").renderer.material.GetTexture("_MainTex").name);

		// Back on the ground a flying skin gives way to the scene's skin and the wings hide.
		Hud.load_level(1);
		Frames(3);
		Assert.False(Jugador.Volador);
		Assert.Equal(0, Jugador.skinCurrent);
		Assert.False(Jugador.AlasDer.renderer.enabled);

		// Skin 4 flies too, and is kept in a flying scene.
		Jugador.skinCurrent = 4;
		Hud.load_level(25);
		Frames(3);
		Assert.Equal(4, Jugador.skinCurrent);
		Assert.Equal(Jugador.SkinFlyTexture[4], aguila.renderer.material.GetTexture("_MainTex").name);
	}
}
