/*
 * Calls the HUD's C# entry points the way the Flash movie would, then checks the calls sent back
 * (recorded on Movie.Calls) and the saved XML, cameras and textures they change. Every test gets
 * the HUD from the constructor. A level is loaded only where a running constructor is needed.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class HudTests : Juego
{
	public HudTests()
	{
		ConHud();
	}

	/// <summary>
	/// Ultima is the newest call sent to the movie. Where a method sends two calls, asserts read
	/// the second to last instead.
	/// </summary>
	string Ultima { get { return Movie.Calls[Movie.Calls.Count - 1]; } }

	XmlElement Raiz()
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(Archivo);
		return doc.DocumentElement;
	}

	static string Textura(string objeto, int material = 0)
	{
		// Returns the name of the main texture on one material of a named object, which shows
		// which skin is applied.
		return GameObject.Find(objeto).renderer.materials[material].GetTexture("_MainTex").name;
	}

	[Fact]
	public void LosAjustesSeGuardanYElMenuDetieneLaCarrera()
	{
		ConstructorA constructor = Nivel(1);
		Frames(2);
		Assert.True(constructor.audio.isPlaying);
		Assert.True(constructor.BScoreCheck);
		// Opening settings from a running level must stop the level music and score checking and
		// set BScorenumReto to -1.
		Hud.menu_settings();
		Frames(1);
		Assert.False(constructor.audio.isPlaying);
		Assert.False(constructor.BScoreCheck);
		Assert.Equal(-1, constructor.BScorenumReto);

		// With all three flags false, save_data must silence both audio sources, turn the tutorial
		// off, and write music and soundfx as "0" with the language code.
		Hud.set_config(false, false, false, "Esp");
		Hud.save_data();
		Frames(1);
		Assert.False(Jugador.audio.isPlaying);
		Assert.False(constructor.audio.isPlaying);
		Assert.False(Jugador.bTutorial);
		Assert.Equal("0", Raiz().GetAttribute("music"));
		Assert.Equal("0", Raiz().GetAttribute("soundfx"));
		Assert.Equal("Esp", Raiz().GetAttribute("language"));

		Hud.go_mainmenu();
		Assert.True(Jugador.Menu);
		Assert.Equal("Go_mainmenu2()", Ultima);
	}

	[Fact]
	public void LaTiendaDePielesMuestraCompraYAsigna()
	{
		Hud.show_skin(true);
		Assert.False(GameObject.Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.True(GameObject.Find("Camera_skins").GetComponent<Camera>().enabled);
		Assert.NotNull(GameObject.Find("SkinScenery"));
		// show_skin sends the skin info first and then the button states, so the info is second to
		// last.
		Assert.Equal("set_skin_info(Calavera, free, none, True, True)", Movie.Calls[Movie.Calls.Count - 2]);
		Assert.Equal("show_skin_buttons(False, True)", Ultima);
		Assert.Equal("xicohuesos", Textura("xico_skin_mesh"));
		Assert.Equal("xicohuesos", Textura("xico_skin_mesh", 1));

		// Before the first skin it stays put.
		Hud.set_skin(-1);
		Assert.Equal("set_skin_info(Calavera, free, none, True, True)", Ultima);

		Hud.set_skin(1);
		Assert.Equal("set_skin_info(Barro, level, 0, False, False)", Ultima);
		Assert.Equal("xicobarro", Textura("xico_skin_mesh"));
		Assert.False(GameObject.Find("ala_i").renderer.enabled);
		Hud.set_skin(1);
		Assert.Equal("set_skin_info(Angel, level, 2, False, False)", Ultima);
		Assert.True(GameObject.Find("ala_i").renderer.enabled);
		Assert.Equal("GOLDENEA", Textura("ala_d"));
		Assert.Equal("FLIGHTFE", Textura("plumas_i"));
		// The first flag of show_skin_buttons is false only on the first skin, and the second is
		// false only on the last.
		Assert.Contains("show_skin_buttons(True, True)", Movie.Calls);

		// An amount equal to the cost is enough.
		Jugador.TotalScore = 2;
		Hud.can_buy_skin();
		Assert.Equal("can_buy_skin(True)", Ultima);
		Hud.Show_skin_menu();
		Assert.Equal("show_buy(True)", Ultima);
		// Buying spends the cost (2 - 2 = 0) and turns the fourth info value, unlocked, to True.
		Hud.Buy_skin();
		Assert.Equal(0, Jugador.TotalScore);
		Assert.True(Jugador.skinUnlocked[2]);
		Assert.Equal("set_skin_info(Angel, level, 2, True, False)", Ultima);
		// Assigning writes both the current skin and the skin's unlocked flag to the settings file
		// right away.
		Hud.Assign_skin();
		Assert.Equal(2, Jugador.skinCurrent);
		Assert.Equal("2", Raiz().GetAttribute("skin"));
		Assert.Equal("1", Raiz().SelectSingleNode("Skins/Skin[@name='Angel']/@unlocked").Value);
		// Once the skin is owned, the skin menu resends its info instead of a buy prompt.
		Hud.Show_skin_menu();
		Assert.Equal("set_skin_info(Angel, level, 2, True, False)", Ultima);

		// Past the last skin it stays put.
		Hud.set_skin(1);
		Hud.set_skin(1);
		Hud.set_skin(1);
		// Three steps from Angel at index 2 would reach index 5, but the index stops at the last
		// skin, index 4.
		Assert.Equal("set_skin_info(Alebrije Quetzal, level, 3, False, False)", Ultima);
		Assert.Equal("show_skin_buttons(True, False)", Movie.Calls[Movie.Calls.Count - 2]);

		Hud.get_skinName(3);
		Assert.Equal("set_skinName(Estatua)", Ultima);

		// A prize opens the menu on that skin.
		Hud.set_skin_prize(1);
		// The info is second to last here because another call follows it.
		Assert.Equal("set_skin_info(Barro, level, 0, False, False)", Movie.Calls[Movie.Calls.Count - 2]);
		Assert.Equal("xicobarro", Textura("xico_skin_mesh"));

		Hud.show_skin(false);
		Assert.True(GameObject.Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.Null(GameObject.Find("SkinScenery"));
	}

	[Fact]
	public void ElMenuDeNivelesDaRetosNombresPuntosFondosYMejoras()
	{
		Hud.get_challenges_info(0, 0);
		// Scene 0, row 0 sends three challenge types, their targets 150, 75 and 60, and three done
		// flags, all false on a fresh file.
		Assert.Equal("set_chalenges(Score, ScIman, TiempoP, 150, 75, 60, False, False, False)", Ultima);
		Hud.get_scene_name(1);
		Assert.Equal("set_scene_name(Selva)", Ultima);
		Jugador.TotalScore = 70;
		Hud.get_totalScore();
		Assert.Equal("set_score(70)", Ultima);
		Hud.get_image_unlocked(0);
		Assert.Equal("show_background_locked(True)", Ultima);
		Hud.get_image_unlocked(1);
		Assert.Equal("show_background_locked(False)", Ultima);
		Hud.get_Enhacer();
		Assert.Equal("set_enhacer_levels(1, 1, 1, 1)", Ultima);

		Jugador.set_challenge_state(0, 1, 0, true);
		Jugador.LevelComplete_0[2] = true;
		// Reset_game clears score, challenges and finished levels both in memory and in the file,
		// then resends every level's lock state. The last one sent is scene 4, level 5.
		Hud.Reset_game();
		Assert.Equal(0, Jugador.TotalScore);
		Assert.False(Jugador.ChallengesLevel_0[1][0]);
		Assert.False(Jugador.LevelComplete_0[2]);
		Assert.Equal("0", Raiz().GetAttribute("score"));
		Assert.Equal(0, Raiz().SelectNodes("//Challenge[@done='1']").Count);
		Assert.Contains("set_level_unlocked(0, 2, False)", Movie.Calls);
		Assert.Equal("set_level_unlocked(4, 5, False)", Ultima);
	}

	[Fact]
	public void CompartirEscribeLaImagenYLaAbre()
	{
		Hud.share_social(2);
		// The image name is one more than the argument: 2 gives 3.png and 9 gives 10.png. Its file
		// URL is then opened.
		string imagen = Path.Combine(Carpeta, "3.png");
		Assert.True(File.Exists(imagen));
		Assert.Equal("file://" + imagen, Engine.OpenedURLs[0]);

		Hud.share_social_ios(9, "twitter");
		Assert.True(File.Exists(Path.Combine(Carpeta, "10.png")));
		Assert.Equal("file://" + Path.Combine(Carpeta, "10.png"), Engine.OpenedURLs[1]);

		Hud.facebook_login();
		Assert.Equal("http://www.game-site.example/", Engine.OpenedURLs[2]);
	}

	[Fact]
	public void ElHudTocaSuSonidoYCambiaDeCamara()
	{
		// The HUD camera's own audio source plays the clicked sound.
		AudioSource sonido = GameObject.Find("HUD Camera").audio;
		Assert.False(sonido.isPlaying);
		Hud.play_audio("click");
		Assert.True(sonido.isPlaying);

		// switch_camera(false) hands rendering to the skins camera, and true hands it back.
		Hud.switch_camera(false);
		Assert.False(GameObject.Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.True(GameObject.Find("Camera_skins").GetComponent<Camera>().enabled);
		Hud.switch_camera(true);
		Assert.True(GameObject.Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.False(GameObject.Find("Camera_skins").GetComponent<Camera>().enabled);
	}
}
