/*
 * Checks the scenery a running level drives: the curved-world controller's bend values, the wall
 * light, the scrolling lava, the grilles and background that follow the runner, and the
 * character's spine turn on lane changes. Each test steps frames and then reads the scene objects
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VacuumShaders.CurvedWorld;
using Xunit;

public class EscenarioTests : Juego
{
	[Fact]
	public void ConCaminoCurvoLaCurvaSeMueveDentroDeSusLimites()
	{
		ConHud();
		ConstructorA constructor = Nivel(1);
		CurvedWorld_GlobalController curvo = GameObject.Find("Directional light").GetComponent<CurvedWorld_GlobalController>();
		Assert.False(curvo.bIsDisabled);
		Assert.True(curvo.enableFog);

		// Sets keep only the distinct bend values seen over 200 frames. More than ten of each
		// shows that the curve keeps moving instead of settling.
		var x = new HashSet<float>();
		var y = new HashSet<float>();
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame();
			x.Add(curvo._V_CW_X_Bend_Size_GLOBAL);
			y.Add(curvo._V_CW_Y_Bend_Size_GLOBAL);
		}
		Assert.True(x.Count > 10 && y.Count > 10);
		// One step (a fiftieth of the span) past a limit at the most.
		Assert.All(x, v => Assert.InRange(v, constructor.CurvaXMin - 0.05f, constructor.CurvaXMax + 0.05f));
		Assert.All(y, v => Assert.InRange(v, constructor.CurvaYMin - 0.05f, constructor.CurvaYMax + 0.05f));
	}

	[Fact]
	public void SinCaminoCurvoElControladorSeApaga()
	{
		ConHud();
		// CaminoCurvo is cleared before the level loads, so the controller must come up switched
		// off, with no fog and both bends at zero.
		Jugador.CaminoCurvo = false;
		Nivel(1);
		Frames(50);
		CurvedWorld_GlobalController curvo = GameObject.Find("Directional light").GetComponent<CurvedWorld_GlobalController>();
		Assert.True(curvo.bIsDisabled);
		Assert.False(curvo.enableFog);
		Assert.Equal(0f, curvo._V_CW_X_Bend_Size_GLOBAL);
		Assert.Equal(0f, curvo._V_CW_Y_Bend_Size_GLOBAL);
	}

	[Fact]
	public void LuzLavaRejaYFondoSiguenAlCorredor()
	{
		ConHud();
		ConstructorA constructor = Nivel(1);
		Frames(20);

		SectorA pared = constructor.SecAs[0];
		// The wall's light is on with the wall 20 units ahead and off at 80 units ahead, so it
		// depends on distance from the runner.
		pared.transform.position = new Vector3(8, 0, Jugador.PosZ + 20);
		Frames(1);
		Assert.True(pared.luz.enabled);
		pared.transform.position = new Vector3(8, 0, Jugador.PosZ + 80);
		Frames(1);
		Assert.False(pared.luz.enabled);

		Material lava = pared.lava.renderer.material;
		Assert.True(lava.GetTextureOffset("_MainTex").x > 0);
		// The offset must equal scrollSpeedX times the previous frame's time, Time.time minus
		// deltaTime, to four places. The normal map's y offset must match the main texture's.
		Assert.Equal(pared.lava.scrollSpeedX * (Time.time - Time.deltaTime), lava.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(lava.GetTextureOffset("_MainTex").y, lava.GetTextureOffset("_BumpMap").y);

		List<GameObject> rejas = Engine.Scene.Where(g => g.name == "grille").ToList();
		Assert.Equal(6, rejas.Count);
		foreach (GameObject reja in rejas)
		{
			// Expected height rises linearly with the parent's distance past a point 3 units ahead
			// of the runner, clamped to 0..20 and scaled to 0..8. For example, a parent 13 units
			// past that point gives 13 * 8 / 20 = 5.2.
			float distancia = System.Math.Clamp(reja.transform.parent.position.z - (Jugador.transform.position.z + 3), 0, 20);
			Assert.Equal(distancia * 8 / 20, reja.transform.position.y, 4);
		}
		Assert.Contains(rejas, r => r.transform.position.y > 0 && r.transform.position.y < 8);

		// The background is held 110 units ahead of the runner.
		Assert.Equal(Jugador.PosZ + 110, constructor.Fondo.transform.position.z);
	}

	[Fact]
	public void TestMovementsGiraLaEspaldaYVuelveAlCentro()
	{
		Arranca();
		Transform espalda = GameObject.Find("xico/hip/spine").transform;

		Engine.Press(KeyCode.D);
		float derecha = 360;
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			if (espalda.localEulerAngles.y > 180)
				derecha = System.Math.Min(derecha, espalda.localEulerAngles.y);
		}
		// localEulerAngles wraps into 0..360, so a right turn of -45 degrees reads as 315. Only
		// readings above 180 count as the right-turn side.
		Assert.Equal(315f, derecha);
		// Forty frames are enough for the spine to return to 0.
		Assert.Equal(0f, espalda.localEulerAngles.y);

		Engine.Press(KeyCode.A);
		float izquierda = 0;
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			izquierda = System.Math.Max(izquierda, espalda.localEulerAngles.y);
		}
		Assert.Equal(45f, izquierda);
		Assert.Equal(0f, espalda.localEulerAngles.y);

		// Space is expected to start the running animation on the character.
		Engine.Press(KeyCode.Space);
		Frames(1);
		Assert.True(GameObject.Find("xico").animation.IsPlaying("running"));
	}
}
