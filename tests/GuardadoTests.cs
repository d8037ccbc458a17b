/*
 * Round-trips the player settings file. Each test edits the XML written on first start, clears the
 * engine with Reinicia, boots again, and checks what the player reads back and writes out.
 * Reinicia also drops the static Flash movie, so the second start begins the same way as the
 * first.
 */
using System.Xml;
using UnityEngine;
using Xunit;

public class GuardadoTests : Juego
{
	XmlDocument Lee()
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(Archivo);
		return doc;
	}

	void Reinicia()
	{
		Engine.Clear();
		UI_SFcamera.FlashMovie = null;
	}

	[Fact]
	public void UnArchivoGuardadoSeLeeEnElJugadorConSuNivelDeMejora()
	{
		Arranca();
		XmlDocument doc = Lee();
		XmlElement raiz = doc.DocumentElement;
		raiz.SetAttribute("score", "500");
		raiz.SetAttribute("skin", "3");
		raiz.SetAttribute("music", "0");
		// Marks row 1 of the first scene finished and its first challenge done. After reloading,
		// this progress is expected to show as shield tier 2 with two shield hits.
		XmlElement nivel = (XmlElement)doc.SelectNodes("/PlayerSettings/Scenes/Scene")[0].SelectNodes("Levels/Level")[1];
		nivel.SetAttribute("finished", "1");
		((XmlElement)nivel.SelectNodes("Challenges/Challenge")[0]).SetAttribute("done", "1");
		doc.Save(Archivo);

		Reinicia();
		Arranca();

		Assert.Equal(500, Jugador.TotalScore);
		Assert.Equal(3, Jugador.skinCurrent);
		Assert.False(Jugador.bMusic);
		Assert.False(Jugador.audio.isPlaying);
		Assert.True(Jugador.ChallengesLevel_0[1][0]);
		Assert.False(Jugador.ChallengesLevel_0[1][1]);
		Assert.True(Jugador.LevelComplete_0[1]);
		Assert.Equal(2, Jugador.NvlEscudo);
		Assert.Equal(2, Jugador.NoHitEscudo);
		Assert.Equal("500", Lee().DocumentElement.GetAttribute("score"));
	}

	[Fact]
	public void UnArchivoDeTresEscenasYTresPielesSeReescribeConCinco()
	{
		Arranca();
		XmlDocument doc = Lee();
		foreach (string lista in new[] {"/PlayerSettings/Scenes", "/PlayerSettings/Skins"})
		{
			XmlNode nodo = doc.SelectSingleNode(lista);
			// Children are removed from the end, index 4 first and then 3, so the first removal
			// does not shift the second index.
			nodo.RemoveChild(nodo.ChildNodes[4]);
			nodo.RemoveChild(nodo.ChildNodes[3]);
		}
		doc.Save(Archivo);
		Assert.Equal(3, Lee().SelectNodes("/PlayerSettings/Skins/Skin").Count);

		Reinicia();
		Arranca();

		Assert.Equal(5, Lee().SelectNodes("/PlayerSettings/Scenes/Scene").Count);
		Assert.Equal(5, Lee().SelectNodes("/PlayerSettings/Skins/Skin").Count);
		Assert.Equal("Paraiso", Jugador.SceneName[4]);
		Assert.Equal("Alebrije Quetzal", Jugador.SkinNames[4]);
	}

	[Fact]
	public void UnaPielVaciaEnElArchivoConservaLaActual()
	{
		Arranca();
		XmlDocument doc = Lee();
		// The skin attribute is left empty. skinCurrent is set to 4 before the first frames run,
		// and that value must survive loading and be written back as "4".
		doc.DocumentElement.SetAttribute("skin", "");
		doc.Save(Archivo);

		Reinicia();
		Jugador = Escenas.Xico();
		Jugador.skinCurrent = 4;
		Frames(2);

		Assert.Equal(4, Jugador.skinCurrent);
		Assert.Equal("4", Lee().DocumentElement.GetAttribute("skin"));
	}
}
