/*
 * Tests challenge progress and the prizes it unlocks. Completa marks all three challenges of one
 * scene row through set_challenge_state, which is expected to unlock the next level and hand out
 * skins, backgrounds, upgrade tiers or the ending. Other tests set the counters in a running level
 * and let one frame evaluate them. Prizes earned this way are shown by check_prize one per call.
 */
using System.Xml;
using UnityEngine;
using Xunit;

public class RetosTests : Juego
{
	public RetosTests()
	{
		ConHud();
	}

	void Completa(int escena, int fila)
	{
		for (int reto = 0; reto < 3; reto++)
			Jugador.set_challenge_state(escena, fila, reto, true);
	}

	[Fact]
	public void UnNivelConSusTresRetosCumplidosDesbloqueaElSiguienteYGuarda()
	{
		Nivel(1);
		Frames(2);
		Hud.pause_game(true);
		// The counters read current/target for row 0's three challenges: score 150, magnet coins
		// 75 and time 60.
		Assert.Equal("set_challenge_counter(0/150, 0/75, 0/60)", Movie.Calls[Movie.Calls.Count - 1]);
		Hud.pause_game(false);

		Jugador.Score = 150;
		Jugador.ScoreIman = 75;
		// Setting each counter exactly to its target is enough. One frame later, all three
		// challenges report done.
		Jugador.TiempoPartida = 60;
		Frames(1);

		Assert.Contains("set_challenge_done(0)", Movie.Calls);
		Assert.Contains("set_challenge_done(1)", Movie.Calls);
		Assert.Contains("set_challenge_done(2)", Movie.Calls);
		Assert.Contains("show_congrats(0, 0)", Movie.Calls);
		Assert.True(Jugador.LevelComplete_0[1]);
		Assert.True(Jugador.BackgroundUnlocked[1]);
		XmlDocument doc = new XmlDocument();
		doc.Load(Archivo);
		XmlNode caverna = doc.SelectSingleNode("/PlayerSettings/Scenes/Scene");
		// XPath positions start at 1, so Level[1] is the completed row 0 and Level[2] is row 1,
		// now marked finished.
		Assert.Equal(3, caverna.SelectNodes("Levels/Level[1]/Challenges/Challenge[@done='1']").Count);
		Assert.Equal("1", caverna.SelectSingleNode("Levels/Level[2]/@finished").Value);
		Assert.Equal("1", doc.SelectSingleNode("/PlayerSettings/Backgrounds/Background[2]/@unlocked").Value);
	}

	[Fact]
	public void ElRetoDePoderesCuentaElMayorAunqueEmpaten()
	{
		// Challenge 1 of row 0 becomes a power-up count of 5. With magnet and turbo tied at 5 and
		// double at 1, the counter shows the largest value, 5/5.
		Jugador.TypeLevel_0[0][1] = "UnPwrUp";
		Jugador.QuantityLevel_0[0][1] = 5;
		ConstructorA constructor = Nivel(1);
		Jugador.ScoreIman = 5;
		Jugador.ScoreTurbo = 5;
		Jugador.ScoreDoble = 1;
		Frames(1);

		Assert.Equal("5/5", constructor.CadenaReto[1]);
		Assert.Contains("set_challenge_done(1)", Movie.Calls);
	}

	[Fact]
	public void PasarObstaculosCuentaLosRetosDeEsquivarBarrerYSaltar()
	{
		ConstructorA constructor = Nivel(4);
		float z = Jugador.PosZ;
		// Two obstacles are placed on the side lanes and a third further ahead on the left, while
		// the runner stays in the centre lane. Each hit counter must end at exactly 1.
		Pieza("Obs1", -Jugador.DistCarril, z + 5);
		Pieza("Obs2", Jugador.DistCarril, z + 5);
		Pieza("Obs3", -Jugador.DistCarril, z + 8);
		Assert.True(Hasta(() => Jugador.PosZ > z + 19, 200));
		Frames(1);

		Assert.Equal(1, Jugador.HitLados);
		Assert.Equal(1, Jugador.HitArriba);
		Assert.Equal(1, Jugador.HitAbajo);
		// The third challenge of this level is expected to show 1 of 20.
		Assert.Equal("1/20", constructor.CadenaReto[2]);
	}

	[Fact]
	public void LosPremiosSeMuestranUnoPorUnoHastaCerrar()
	{
		Completa(0, 5);
		Assert.True(Jugador.skinUnlocked[1]);
		Assert.True(Jugador.LevelComplete_1[0]);
		Completa(1, 2);
		Assert.True(Jugador.BackgroundUnlocked[5]);
		Completa(0, 1);
		Assert.Equal(2, Jugador.NvlEscudo);
		Assert.Equal(2, Jugador.PowerupEnhacer[0]);

		// Four calls show the three queued prizes in the order they were earned, and the fourth
		// closes the congratulations.
		for (int i = 0; i < 4; i++)
			Hud.check_prize();
		Assert.Equal(new[] {"show_prize(1)", "show_bgPrize(5)", "show_enhacer_prize(0, 2)", "close_congrats()"},
			Movie.Calls.GetRange(Movie.Calls.Count - 4, 4));
	}

	[Fact]
	public void DesbloquearReparteFondosMejorasYElFinalDelJuego()
	{
		// Scene 2, row 4 unlocks the tenth background.
		Completa(2, 4);
		Assert.True(Jugador.BackgroundUnlocked[9]);
		Assert.Equal(9, Jugador.prizeBgId);
		Assert.True(Jugador.LevelComplete_2[5]);

		// Odd rows raise an upgrade; scene 4, row 1 gives turbo its third tier.
		Completa(4, 1);
		// The tier rises to 3, EnhacerId records upgrade 2, and PowerupEnhacer[2] matches
		// NvlTurbo.
		Assert.Equal(3, Jugador.NvlTurbo);
		Assert.Equal(2, Jugador.EnhacerId);
		Assert.Equal(3, Jugador.PowerupEnhacer[2]);

		// Scene 1's last row unlocks skin 2, which stays unlocked (and skin 4 locked) through the save;
		// once unlocked it is not given again.
		Completa(1, 5);
		Assert.True(Jugador.ShowPrize);
		Assert.True(Jugador.skinUnlocked[2]);
		Assert.False(Jugador.skinUnlocked[4]);
		Jugador.ShowPrize = false;
		// Clearing the row's flags lets it be completed again. ShowPrize staying false shows that
		// the skin is not awarded a second time.
		Jugador.ChallengesLevel_1[5] = new bool[3];
		Completa(1, 5);
		Assert.False(Jugador.ShowPrize);

		// The last row of the last scene ends the game.
		Completa(4, 5);
		Assert.True(Jugador.Pausa);
		Assert.Contains("go_Ending()", Movie.Calls);
	}

	[Fact]
	public void LosNivelesDeMejoraFijanDuracionesGolpesYMultiplicador()
	{
		// Worked cases: magnet tier 3 gives 25 and tier 0 gives 15. Turbo and double at tier 2
		// both give 20. Double tier 2 gives MultiX 3, while tier 7 gives 2. The shield's hit count
		// equals its tier.
		Jugador.NvlIman = 3;
		Jugador.NvlTurbo = 2;
		Jugador.NvlPuntos2X = 2;
		Jugador.NvlEscudo = 3;
		Jugador.CheckPwrUpLvl();
		Assert.Equal(25, Jugador.DuracionIman);
		Assert.Equal(20, Jugador.DuracionTurbo);
		Assert.Equal(20, Jugador.DuracionDoble);
		Assert.Equal(3, Jugador.MultiX);
		Assert.Equal(3, Jugador.NoHitEscudo);

		Jugador.NvlIman = 0;
		Jugador.NvlPuntos2X = 7;
		Jugador.NvlEscudo = 1;
		Jugador.CheckPwrUpLvl();
		Assert.Equal(15, Jugador.DuracionIman);
		Assert.Equal(15, Jugador.DuracionDoble);
		Assert.Equal(2, Jugador.MultiX);
		Assert.Equal(1, Jugador.NoHitEscudo);
	}
}
