using System;
using System.IO;
using Scaleform;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a clean engine and its own data folder, and builds the scenes with example/'s own
/// methods. The HUD begins behind the refused Scaleform licence: ConHud makes the movie and registers
/// a Value, as a licensed camera and the movie would.
/// </summary>
public abstract class Juego : IDisposable
{
	protected PlayerA Jugador;
	protected UI_Csharp_to_SF Hud;
	protected Value Movie;
	protected readonly string Carpeta = Path.Combine(Path.GetTempPath(), "xico-tests-" + Guid.NewGuid());

	protected Juego()
	{
		Engine.Clear();
		UI_SFcamera.FlashMovie = null;
		Engine.DataPath = Carpeta;
		Engine.SceneLoader = Escenas.Nivel;
	}

	public void Dispose()
	{
		Engine.Clear();
		UI_SFcamera.FlashMovie = null;
		if (Directory.Exists(Carpeta))
			Directory.Delete(Carpeta, true);
	}

	protected string Archivo { get { return Path.Combine(Carpeta, "PlayerSettings.xml"); } }

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	protected void Arranca()
	{
		Jugador = Escenas.Xico();
		Frames(2);
	}

	protected void ConHud()
	{
		Jugador = Escenas.Xico();
		UI_SFcamera camara = GameObject.Find("HUD Camera").GetComponent<UI_SFcamera>();
		Hud = new UI_Csharp_to_SF(camara, new SFManager(), SFCamera.CreateMovieCreationParams("HUD_xico.swf", 1));
		UI_SFcamera.FlashMovie = Hud;
		Movie = new Value();
		Hud.OnRegisterSWFCallback(Movie);
		Frames(2);
	}

	/// <summary>Chooses a level from the HUD, waits out the reset and starts running.</summary>
	protected ConstructorA Nivel(int nivel)
	{
		Hud.load_level(nivel);
		Frames(30);
		Hud.pause_game(false);
		return GameObject.Find("Directional light").GetComponent<ConstructorA>();
	}

	/// <summary>Runs frames until the condition holds, at most max; says whether it held.</summary>
	protected static bool Hasta(Func<bool> condicion, int max)
	{
		for (int i = 0; i < max && !condicion(); i++)
			Engine.Frame();
		return condicion();
	}

	/// <summary>An item cloned into the track from a template, at lane x and depth z.</summary>
	protected static GameObject Pieza(string plantilla, float x, float z)
	{
		GameObject pieza = UnityEngine.Object.Instantiate(GameObject.Find(plantilla)) as GameObject;
		pieza.GetComponent<PowerUp>().Prime = false;
		pieza.transform.position = new Vector3(x, 0, z);
		return pieza;
	}
}
