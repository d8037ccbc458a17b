/*
 * Drives a running level through the frame loop. Each CarreraTests test starts level 1 with the
 * HUD, then presses keys or clones item templates ahead of the runner, and waits with Hasta for
 * the effect. Results are read from the player's fields and from the calls recorded on the
 * registered movie value. TutorialTests instead starts level 0 and answers each tutorial pause in
 * turn.
 */
using UnityEngine;
using Xunit;

public class CarreraTests : Juego
{
	public CarreraTests()
	{
		ConHud();
		Nivel(1);
	}

	/// <summary>Puts a clone of a template in the runner's lane, a few units ahead.</summary>
	GameObject Delante(string plantilla, float x = 0, float distancia = 3)
	{
		// Depth comes from the runner's current PosZ, so the piece lands ahead of wherever the run
		// has reached. The default x of 0 is the centre lane.
		return Pieza(plantilla, x, Jugador.PosZ + distancia);
	}

	[Fact]
	public void LosControlesCambianDeCarrilSaltanYSeDeslizan()
	{
		Engine.Press(KeyCode.D);
		// Hasta gives up after 40 frames and returns the condition's final value, so a lane change
		// slower than that fails here instead of hanging.
		Assert.True(Hasta(() => Jugador.CarrilDer, 40));
		Assert.Equal(Jugador.DistCarril, Jugador.transform.position.x);
		Engine.Press(KeyCode.A);
		Assert.True(Hasta(() => Jugador.CarrilCen, 40));
		Assert.Equal(0f, Jugador.transform.position.x);
		Engine.Press(KeyCode.A);
		Assert.True(Hasta(() => Jugador.CarrilIzq, 40));
		Assert.Equal(-Jugador.DistCarril, Jugador.transform.position.x);

		Engine.Press(KeyCode.W);
		Frames(10);
		Assert.True(Jugador.transform.position.y > 1.5f);
		Assert.True(Hasta(() => !Jugador.Brinco, 40));
		// The jump has to rise above 1.5 units within ten frames and then end exactly back on the
		// ground at y = 0.
		Assert.Equal(0f, Jugador.transform.position.y);

		Engine.Press(KeyCode.S);
		Frames(2);
		Assert.Equal(0.3f, Jugador.caja.size.y);
		Assert.True(Jugador.Polvo.enableEmission);
		Assert.True(Hasta(() => !Jugador.Barrida, 60));
		// After Barrida clears, one more frame passes before the collider is read, so the slide's
		// 0.3 height is expected to be back to 0.8.
		Frames(1);
		Assert.Equal(0.8f, Jugador.caja.size.y);
		Assert.Equal(0.8f, Jugador.caja.center.y);
	}

	[Fact]
	public void LasMonedasSumanYConDoblePuntosValenMultiX()
	{
		Delante("Coin");
		Assert.True(Hasta(() => Jugador.Score == 1, 30));
		Assert.Contains("set_score(1)", Movie.Calls);

		Delante("Puntos2X");
		Assert.True(Hasta(() => Jugador.Puntos2X, 30));
		Assert.Contains("set_powerup(False, False, False, True)", Movie.Calls);
		Delante("Coin");
		Assert.True(Hasta(() => Jugador.Score > 1, 30));
		// Worked case: the first coin gives 1. With double points active, a coin adds MultiX, so
		// Score becomes 1 + MultiX and ScoreDoble holds only the MultiX gained.
		Assert.Equal(1 + Jugador.MultiX, Jugador.Score);
		Assert.Equal(Jugador.MultiX, Jugador.ScoreDoble);
	}

	[Fact]
	public void ElImanAtraeElTurboAceleraYElEscudoAguantaUnGolpe()
	{
		Delante("Iman");
		Assert.True(Hasta(() => Jugador.Iman, 30));
		Assert.Contains("set_powerup(False, False, True, False)", Movie.Calls);
		// The coin sits in the right lane six units ahead, off the runner's centre path, so only
		// the magnet can collect it.
		Delante("Coin", Jugador.DistCarril, 6);
		Assert.True(Hasta(() => Jugador.Score == 1, 60));
		Assert.Equal(1, Jugador.ScoreIman);

		Delante("Turbo");
		Assert.True(Hasta(() => Jugador.Turbo, 30));
		Frames(1);
		Assert.Equal(12.5f, Jugador.VelFrontal);
		// Shortening TiempoTurbo lets the turbo run out within ten frames. Speed must then fall
		// back from 12.5 to 10, and the last HUD call must show only the magnet still active.
		Jugador.TiempoTurbo = 0.1f;
		Frames(10);
		Assert.False(Jugador.Turbo);
		Assert.Equal(10f, Jugador.VelFrontal);
		Assert.Equal("set_powerup(False, False, True, False)", Movie.Calls[Movie.Calls.Count - 1]);

		Delante("Escudo");
		Assert.True(Hasta(() => Jugador.Escudo, 30));
		Assert.Contains("set_powerup(False, True, True, False)", Movie.Calls);
		Delante("Obs1");
		Assert.True(Hasta(() => Jugador.NumHitsEscudo == 0, 30));
		Assert.True(Hasta(() => !Jugador.Escudo, 60));
		// The shield takes the hit, so there is no crash timer, no pause and no continue prompt.
		Assert.True(Jugador.Tiempochoque <= 0);
		Assert.False(Jugador.Pausa);
		Assert.DoesNotContain("set_continue()", Movie.Calls);
	}

	[Fact]
	public void UnGolpeSinEscudoChocaPausaYContinuarReiniciaLaCarrera()
	{
		Delante("Coin");
		Assert.True(Hasta(() => Jugador.Score == 1, 30));
		Delante("Obs1");
		Assert.True(Hasta(() => Jugador.Tiempochoque > 0, 30));
		Assert.True(Jugador.CrashFront);
		Assert.Contains("set_continue()", Movie.Calls);
		Assert.False(Jugador.Pausa);
		// The pause does not follow the crash at once; it is expected within 100 frames.
		Assert.True(Hasta(() => Jugador.Pausa, 100));

		Hud.continue_game();
		Assert.True(Hasta(() => !Jugador.Reset, 30));
		Assert.Equal(3f, Jugador.transform.position.z);
		Assert.Equal(0, Jugador.Score);
		// After continuing, the run score is back to 0, the collected coin has moved into
		// TotalScore, and the runner restarts at z = 3.
		Assert.Equal(1, Jugador.TotalScore);
		Assert.False(Jugador.CrashFront);
	}
}

public class TutorialTests : Juego
{
	[Fact]
	public void ElTutorialPausaEnCadaAvisoYTerminaEnFin()
	{
		ConHud();
		Nivel(0);

		string[] avisos = {"set_tutorial(True, False, False)", "set_tutorial(False, True, False)", "set_tutorial(False, False, True)"};
		KeyCode[] teclas = {KeyCode.D, KeyCode.W, KeyCode.S};
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Hasta(() => Jugador.Pausa, 400));
			// FindLast picks the newest tutorial call, so the i-th pause must show the i-th hint.
			// The test then unpauses and presses D, W or S in that order.
			Assert.Equal(avisos[i], Movie.Calls.FindLast(c => c.StartsWith("set_tutorial")));
			Hud.pause_game(false);
			Engine.Press(teclas[i]);
		}
		Assert.True(Hasta(() => Jugador.Pausa, 400));
		Assert.Contains("go_TutoEnding()", Movie.Calls);
		Assert.True(Jugador.Tiempochoque <= 0);
	}
}
