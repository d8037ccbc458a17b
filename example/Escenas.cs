using UnityEngine;
using VacuumShaders.CurvedWorld;

/// <summary>
/// The scenes, built in code as the editor would hold them: the first scene ("Xico" and the HUD
/// camera) and the five level scenes that PlayerA.CambiarNivel loads by name.
/// </summary>
public static class Escenas
{
	public static readonly string[] Niveles = {"CavernaAlfa", "SelvaAlfa", "CieloAlfa", "Infierno", "Paraiso"};

	public static PlayerA Xico()
	{
		GameObject xico = new GameObject("Xico");
		xico.AddComponent<AudioSource>();
		xico.AddComponent<XMLsettings>();
		PlayerA jugador = xico.AddComponent<PlayerA>();
		jugador.caja = xico.AddComponent<BoxCollider>();
		jugador.caja.center = new Vector3(0f, 0.8f, 0.4f);
		jugador.caja.size = new Vector3(0.5f, 0.8f, 1.3f);
		jugador.UI = true;
		jugador.CaminoCurvo = true;
		jugador.VelLateral = 10;
		jugador.VelFrontal = 10;
		jugador.DistCarril = 2.5f;
		jugador.VelBrinco = 5;
		jugador.AltBrinco = 2;
		jugador.VelBarrida = 5;

		jugador.Cube = Hijo(xico, "Cube");
		jugador.Skin = Hijo(xico, "polySurface11").AddComponent<SkinnedMeshRenderer>();
		jugador.Esfera = Hijo(xico, "Esfera");
		jugador.Esfera.AddComponent<Renderer>();
		jugador.Polvo = Hijo(xico, "Polvo").AddComponent<ParticleSystem>();
		jugador.VientoAlasDer = Hijo(xico, "VientoAlasDer").AddComponent<ParticleSystem>();
		jugador.VientoAlasIzq = Hijo(xico, "VientoAlasIzq").AddComponent<ParticleSystem>();
		jugador.AlasDer = Hijo(xico, "Eagle").AddComponent<SkinnedMeshRenderer>();
		jugador.AlasIzq = Hijo(xico, "Eagle001").AddComponent<SkinnedMeshRenderer>();
		jugador.PlumasDer = Hijo(xico, "Eagle_Feathers").AddComponent<SkinnedMeshRenderer>();
		jugador.PlumasIzq = Hijo(xico, "Eagle_Feathers001").AddComponent<SkinnedMeshRenderer>();

		GameObject modelo = Hijo(xico, "xico");
		modelo.AddComponent<Animation>();
		modelo.AddComponent<TestMovements>();
		Hijo(Hijo(modelo, "hip"), "spine");

		Hijo(xico, "Main Camera").AddComponent<Camera>();
		Hijo(xico, "Camera_skins").AddComponent<Camera>().enabled = false;
		Hijo(xico, "SkinScenery");
		Hijo(xico, "xico_skin_mesh").AddComponent<Renderer>().materials = new Material[] {new Material(), new Material()};
		foreach (string ala in new[] {"ala_i", "ala_d", "plumas_i", "plumas_d"})
		{
			Hijo(xico, ala).AddComponent<Renderer>();
		}

		jugador.ABrinco = Clip("brinco");
		jugador.ABarrida = Clip("barrida");
		jugador.ALados = Clip("lados");
		jugador.AMenu = Clip("menu");
		jugador.ACoin = Clip("coin");
		jugador.AIman = Clip("iman");
		jugador.ADoble = Clip("doble");
		jugador.ATurbo = Clip("turbo");
		jugador.AEscudo = Clip("escudo");
		jugador.ADesEscudo = Clip("desescudo");
		jugador.AGolpe = Clip("golpe");
		jugador.AHerido = Clip("herido");

		GameObject hud = new GameObject("HUD Camera");
		hud.AddComponent<UI_SFcamera>();
		hud.AddComponent<AudioSource>();
		return jugador;
	}

	/// <summary>
	/// A level scene by the name CambiarNivel loads; EscenaId is its place in Niveles.
	/// </summary>
	public static void Nivel(string nombre)
	{
		GameObject luz = new GameObject("Directional light");
		luz.AddComponent<AudioSource>();
		luz.AddComponent<Light>();
		luz.AddComponent<CurvedWorld_GlobalController>();
		ConstructorA constructor = luz.AddComponent<ConstructorA>();
		constructor.EscenaId = System.Array.IndexOf(Niveles, nombre);
		constructor.Track01 = Clip("track01");
		constructor.Track02 = Clip("track02");
		constructor.Track03 = Clip("track03");
		constructor.Track04 = Clip("track04");
		constructor.Track05 = Clip("track05");

		constructor.Modulo = new GameObject("Modulo");
		Hijo(constructor.Modulo, "grille").AddComponent<Proximity_grille>().Sound = Clip("reja");
		constructor.Modulos = new GameObject[6];
		constructor.DistMod = 16;
		constructor.Horizont = 60;

		constructor.SecA = Sector("SecA");
		constructor.SecB = Sector("SecB");
		constructor.SecC = Sector("SecC");
		constructor.SecD = Sector("SecD");
		SectorA lava = constructor.SecA.GetComponent<SectorA>();
		lava.luz = constructor.SecA.AddComponent<Light>();
		GameObject pared = Hijo(constructor.SecA, "lava");
		pared.AddComponent<Renderer>();
		lava.lava = pared.AddComponent<TextureOffset>();
		lava.lava.enabled = false;
		constructor.SecAs = new SectorA[4];
		constructor.SecBs = new SectorA[4];
		constructor.SecCs = new SectorA[4];
		constructor.SecDs = new SectorA[4];
		constructor.DistSec = 20;
		constructor.DistMinX = 6;
		constructor.DistX = 6;
		constructor.DistY = -2;

		Vector3 pieza = new Vector3(1, 1, 1), abajo = new Vector3(0, 0.5f, 0);
		constructor.Coin = Plantilla("Coin", "Coin", PowerUp.TipoPwr.Coin, abajo, pieza);
		constructor.Iman = Plantilla("Iman", "Magneto", PowerUp.TipoPwr.Magneto, abajo, pieza);
		constructor.Escudo = Plantilla("Escudo", "Escudo", PowerUp.TipoPwr.Escudo, abajo, pieza);
		constructor.Turbo = Plantilla("Turbo", "Turbo", PowerUp.TipoPwr.Aceleracion, abajo, pieza);
		constructor.Puntos2X = Plantilla("Puntos2X", "Puntos2X", PowerUp.TipoPwr.Puntos2X, abajo, pieza);
		// Obs1 fills its lane, Obs2 leaves room to slide under (0 to 0.5), Obs3 is low enough to jump.
		constructor.Obs1 = Plantilla("Obs1", "Obstaculo", PowerUp.TipoPwr.ObstaculoLateral, new Vector3(0, 1, 0), new Vector3(2, 2, 0.5f));
		constructor.Obs2 = Plantilla("Obs2", "Obstaculo", PowerUp.TipoPwr.ObstaculoSuperior, new Vector3(0, 1.1f, 0), new Vector3(2, 1.2f, 0.5f));
		constructor.Obs3 = Plantilla("Obs3", "Obstaculo", PowerUp.TipoPwr.ObstaculoInferior, new Vector3(0, 0.25f, 0), new Vector3(2, 0.5f, 0.5f));
		// Narrow and thin, so a lane change inside one notice does not enter the next lane's.
		Vector3 aviso = new Vector3(1, 3, 0.2f);
		constructor.TutoBrinco = Plantilla("TutoBrinco", "TutoBrinco", PowerUp.TipoPwr.Coin, new Vector3(0, 0, 0), aviso);
		constructor.TutoBarrida = Plantilla("TutoBarrida", "TutoBarrida", PowerUp.TipoPwr.Coin, new Vector3(0, 0, 0), aviso);
		constructor.TutoEsquivar = Plantilla("TutoEsquivar", "TutoEsquivar", PowerUp.TipoPwr.Coin, new Vector3(0, 0, 0), aviso);
		constructor.Fin = Plantilla("Fin", "Fin", PowerUp.TipoPwr.Coin, new Vector3(0, 0, 0), aviso);

		constructor.Fondo = new GameObject("Fondo");
		constructor.Arcoiris = new GameObject("Arcoiris");
		constructor.Arcoiris.AddComponent<Rainbow>().Prime = true;
		constructor.Arcoiris.transform.position = new Vector3(0, 0, -100);

		constructor.CurvaXMin = -1;
		constructor.CurvaXMax = 1;
		constructor.CurvaYMin = -1;
		constructor.CurvaYMax = 1;
		constructor.SegCurva = 50;
	}

	static GameObject Hijo(GameObject padre, string nombre)
	{
		GameObject hijo = new GameObject(nombre);
		hijo.transform.parent = padre.transform;
		return hijo;
	}

	static AudioClip Clip(string nombre)
	{
		return new AudioClip {name = nombre};
	}

	static GameObject Sector(string nombre)
	{
		GameObject sector = new GameObject(nombre);
		sector.AddComponent<SectorA>();
		sector.transform.position = new Vector3(0, 0, -100);
		return sector;
	}

	/// <summary>
	/// A prefab template parked at z = -100 with Prime on; ConstructorA clones it into the track.
	/// </summary>
	static GameObject Plantilla(string nombre, string tag, PowerUp.TipoPwr tipo, Vector3 centro, Vector3 tamano)
	{
		GameObject plantilla = new GameObject(nombre);
		plantilla.tag = tag;
		plantilla.transform.position = new Vector3(0, 0, -100);
		PowerUp pwr = plantilla.AddComponent<PowerUp>();
		pwr.tipopwr = tipo;
		pwr.Prime = true;
		BoxCollider caja = plantilla.AddComponent<BoxCollider>();
		caja.center = centro;
		caja.size = tamano;
		return plantilla;
	}
}
