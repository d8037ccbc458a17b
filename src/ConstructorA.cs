using UnityEngine;
using System.Collections;
[RequireComponent(typeof( AudioSource) )]
public class ConstructorA : MonoBehaviour 
{
	/// <summary>
	/// Picks the looping music track in Start (0 to 4 map to Track01 to Track05) and is the scene
	/// key for every challenge read and write on Jugador.
	/// </summary>
	public int EscenaId;
	public AudioClip Track01;
	public AudioClip Track02;
    public AudioClip Track03;
    public AudioClip Track04;
    public AudioClip Track05;


	/// <summary>
	/// Latch that stops Resetear from running on every frame while Jugador.Reset stays true.
	/// Resetear sets it, and Update clears it once Reset goes false again.
	/// </summary>
	public bool Reseteado;
	
	/// <summary>
	/// Slot 0 of Modulos is this scene object itself, and the other slots are clones made in Start.
	/// PosicionarMod recycles them in round-robin order.
	/// </summary>
	public GameObject Modulo;
	public GameObject[] Modulos;
	/// <summary>
	/// Z where the next track module is placed; each placement moves it forward by DistMod.
	/// </summary>
	public float ModZ; 
	public float DistMod;
	/// <summary>
	/// How far ahead of the player Update builds; modules, sectors and power-up rows are placed
	/// while the player's Z plus this value has passed their next Z.
	/// </summary>
	public float Horizont;
	/// <summary>
	/// Index of the next module slot to move; it wraps to 0 at Modulos.Length.
	/// </summary>
	public int contMod;

	public GameObject SecA;
	public GameObject SecB;
	public GameObject SecC;
	public GameObject SecD;
	/// <summary>
	/// Four pools of side scenery, each with its own cursor (contA to contD). The left and right
	/// placements share the same cursors.
	/// </summary>
	public SectorA[] SecAs;
	public SectorA[] SecBs;
	public SectorA[] SecCs;
	public SectorA[] SecDs;
	/// <summary>
	/// Z of the next row of side scenery; it grows by DistSec after one right and one left
	/// placement.
	/// </summary>
	public float SecZ; 
	public float DistSec;
	/// <summary>
	/// The right side draws X in [DistMinX, DistMinX + DistX] and the left side mirrors it. For
	/// example, DistMinX 10 and DistX 5 give 10 to 15 on the right and -15 to -10 on the left.
	/// </summary>
	public float DistMinX;
	public float DistX;
	public float DistY;
	public int contA,contB,contC,contD;

	public GameObject Coin;
	public GameObject Iman;
	public GameObject Escudo;
	public GameObject Turbo;
	public GameObject Puntos2X;
	public GameObject TutoBrinco;
	public GameObject TutoBarrida;
	public GameObject TutoEsquivar;
    public GameObject Fin;
	/// <summary>
	/// Base Z of the current power-up block. Each row of the table sits 4 units further on, and the
	/// base moves by 60 when the table has been fully read.
	/// </summary>
	public float PwrZ;

	/// <summary>
	/// Layout table read as Op[lane, row], with lanes 0 to 2 and rows 0 to 14. Each cell holds an
	/// item code that PosPwrs turns into a spawned prefab, and 0 means an empty cell.
	/// </summary>
	public int[,] Op; 
	/// <summary>
	/// Cursor into Op. OPi is the lane and steps fastest; OPj is the row.
	/// </summary>
	public int OPi;
	public int OPj;

	public GameObject Obs1;
	public GameObject Obs2;
	public GameObject Obs3;

	public PlayerA Jugador;
    /// <summary>
    /// Position of the current level inside its group of six, filled in by CheckNivelEscena and
    /// used as the level key in the challenge storage.
    /// </summary>
    int nivelEscena;
    //--------------------
	public string[] retoType;
	public int[] retoCant;
	public bool[] retoDone;
	/// <summary>
	/// Per-slot progress text in the form "current/target", rewritten every frame by the active
	/// check for that slot.
	/// </summary>
	public string[] CadenaReto;
		//------------Retos a cumplir-----------
	public bool BTiempoPCheck,
				B1ImanCheck, B1EscudoCheck, B1TurboCheck, B1DobleCheck, B1PwrUpCheck,
				BTImanCheck, BTEscudoCheck, BTTurboCheck, BTDobleCheck,
				BMetrosCheck,
				BScoreCheck, BScImanCheck, BScEscudoCheck, BScTurboCheck, BScDobleCheck,
                BNoImanCheck, BNoEscudoCheck, BNoTurboCheck, BNoDobleCheck, BNoEsquivadosCheck, BNoBarridosCheck, BNoSaltadosCheck;
	//-----
	public int BTiempoPCant,
				B1ImanCant, B1EscudoCant, B1TurboCant, B1DobleCant, B1PwrUpCant,
				BTImanCant, BTEscudoCant, BTTurboCant, BTDobleCant,
				BMetrosCant,
				BScoreCant, BScImanCant, BScEscudoCant, BScTurboCant, BScDobleCant,
                BNoImanCant, BNoEscudoCant, BNoTurboCant, BNoDobleCant, BNoEsquivadosCant, BNoBarridosCant, BNoSaltadosCant;
	//-----
	public int BTiempoPnumReto,
				B1ImannumReto, B1EscudonumReto, B1TurbonumReto, B1DoblenumReto, B1PwrUpnumReto,
				BTImannumReto, BTEscudonumReto, BTTurbonumReto, BTDoblenumReto,
				BMetrosnumReto,
				BScorenumReto, BScImannumReto, BScEscudonumReto, BScTurbonumReto, BScDoblenumReto,
                BNoImannumReto, BNoEscudonumReto, BNoTurbonumReto, BNoDoblenumReto, BNoEsquivadosnumReto, BNoBarridosnumReto, BNoSaltadosnumReto;

    //------------------------------------------
    public VacuumShaders.CurvedWorld.CurvedWorld_GlobalController Curvo;
    /// <summary>
    /// Limits for random bend sizes. A limit of 0 pins that end of the range to 0 instead of
    /// drawing a random value.
    /// </summary>
    public float CurvaXMin;
    public float CurvaXMax;
    public float CurvaYMin;
    public float CurvaYMax;
    bool CurvaEmpezada;
    /// <summary>
    /// False means the axis has no sweep in progress, so the next CambiaCurva picks a new end value
    /// and direction for it.
    /// </summary>
    bool CurvaAsignadaX, CurvaAsignadaY;
	/// <summary>
	/// False until the first range for the axis has been chosen since the last Resetear. The first
	/// choice draws both ends, and later ones redraw only one end.
	/// </summary>
	bool CX1stTime, CY1stTime;
	/// <summary>
	/// Number of steps in one sweep. Each step moves the bend by (end − start) / SegCurva, so the
	/// value must be nonzero.
	/// </summary>
	public float SegCurva;
    /// <summary>
    /// Working ends of the current sweep per axis and the step size derived from them; the sweep
    /// mutates the moving end in place.
    /// </summary>
    float CXMin, CXMax, CYMin, CYMax, DivX, DivY;
	/// <summary>
	/// Sweep direction per axis: 1 raises the min end toward the max, -1 lowers the max end toward
	/// the min, and 0 means not yet chosen.
	/// </summary>
	int CSentidoX, CSentidoY;
	/// <summary>
	/// Gate that FixedUpdate checks before stepping the bend. Only EsperarCurva turns it on, so the
	/// loop needs a first CambiaCurva call, made in Resetear, to get started.
	/// </summary>
	public bool ModCurva;
   
    //------------------------------------------
    public GameObject Fondo;
    //------------------------------------------
    public GameObject Arcoiris;
    /// <summary>
    /// Z of the next rainbow roll. It moves forward in steps of 150 whether or not a rainbow is
    /// spawned.
    /// </summary>
    float RBDist;
	/// <summary>
	/// Both lookups go by object name. If either object is absent, the GetComponent call on the
	/// null result throws, so the later Curvo null checks only cover a light that lacks the
	/// controller.
	/// </summary>
	void Awake()
	{
		Jugador = GameObject.Find ("Xico").GetComponent<PlayerA>();
        Curvo = GameObject.Find("Directional light").GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_GlobalController>();
		// Cleared here so the first Update doesn't take Menu as a request to stop the music and
		// wipe the challenges that Start's Resetear sets up.
		Jugador.Menu = false;
	}

	/// <summary>
	/// Builds the object pools, picks the track, switches the curved-world effect on or off, and
	/// then runs Resetear, which also starts placement from Z 0.
	/// </summary>
	void Start () 
	{
		// Clones are parked at Z -100, behind the start, until PosicionarMod or the sector placers
		// move them ahead of the player.
		Modulos [0] = Modulo;
		for (int i=1; i<Modulos.Length; i++) 
		{
			Modulos[i]= Instantiate(Modulo) as GameObject;
            Modulos[i].transform.position = new Vector3(0, 0, -100);
			StartCoroutine (Esperar (0.1f));
		}

		// The four sector arrays are meant to be the same length. The loop below fills all four up
		// to SecAs.Length, while each cursor wraps at its own array's length.
		SecAs [0] = SecA.GetComponent<SectorA>();
		SecBs [0] = SecB.GetComponent<SectorA>();
		SecCs [0] = SecC.GetComponent<SectorA>();
		SecDs [0] = SecD.GetComponent<SectorA>();

		for (int i=1; i<SecAs.Length; i++) 
		{
			GameObject tempA=Instantiate(SecA) as GameObject;
			SecAs[i]= tempA.GetComponent<SectorA>();
			SecAs[i].transform.position= new Vector3(0,0,-100);
			StartCoroutine (Esperar (0.1f));
			
			GameObject tempB=Instantiate(SecB) as GameObject;
			SecBs[i]= tempB.GetComponent<SectorA>();
			SecBs[i].transform.position= new Vector3(0,0,-100);
			StartCoroutine (Esperar (0.1f));
			
			GameObject tempC=Instantiate(SecC) as GameObject;
			SecCs[i]= tempC.GetComponent<SectorA>();
			SecCs[i].transform.position= new Vector3(0,0,-100);
			StartCoroutine (Esperar (0.1f));
			
			GameObject tempD=Instantiate(SecD) as GameObject;
			SecDs[i]= tempD.GetComponent<SectorA>();
			SecDs[i].transform.position= new Vector3(0,0,-100);
			StartCoroutine (Esperar (0.1f));
		}

		// An EscenaId outside 0 to 4 leaves the clip as set on the AudioSource.
		if (EscenaId == 0) 
		{
			audio.clip = Track01;
			audio.loop=true;
		}
		if (EscenaId == 1) 
		{
			audio.clip = Track02;
			audio.loop=true;
		}
        if (EscenaId == 2)
        {
            audio.clip = Track03;
            audio.loop = true;
        }
        if (EscenaId == 3)
        {
            audio.clip = Track04;
            audio.loop = true;
        }
        if (EscenaId == 4)
        {
            audio.clip = Track05;
            audio.loop = true;
        }
        //------

        //-----------------------------
        if (!Jugador.CaminoCurvo && Curvo != null)
        {
            // Without a curved path the bend shader and its fog are turned off; otherwise both are
            // turned on. A missing controller skips both.
            Curvo.bIsDisabled = true;
            Curvo.enableFog = false;
        }
        else if (Curvo != null)
        {
            Curvo.bIsDisabled = false;
            Curvo.enableFog = true;
        }

        //-----------------------------
        Resetear();
    }
    
    /// <summary>
    /// Runs once per frame. It handles music and the menu and reset signals, then places at most
    /// one module, one sector row, one power-up cell and one rainbow roll, and then runs every
    /// challenge check that is active.
    /// </summary>
    void Update()
    {
        //-------------------------
        if(Fondo != null)
        {
            // The backdrop follows the player at a fixed 110 units ahead and a height of 10.
            Fondo.transform.position = new Vector3(0, 10, Jugador.PosZ + 110);
        }


        //-------------------------

        //----------------------
		if (!audio.isPlaying && !Jugador.Menu && Jugador.bMusic) 
		{
			// Runs only when the scene track isn't playing and music is allowed. The player's own
			// source is stopped first so the two sources don't play at once.
			Jugador.audio.Stop();
			audio.Play();
		}
		// Menu acts as a one-shot signal: music stops, all challenge tracking is cleared, and the
		// flag is reset so this block runs once.
		if (Jugador.Menu == true) 
		{
			audio.Stop();
            IniRetoVar();
            Jugador.Menu = false;
		}
		if (Jugador.bMusic == false) 
		{
			audio.Stop();
		}

		// Jugador.Reset may stay true for many frames, and the Reseteado latch limits Resetear to
		// once per stretch.
		if (Jugador.Reset == true && !Reseteado) 
		{
            Debug.Log("Update resetear----------------");
            Resetear();
		}
		if (Jugador.Reset == false) 
		{
            Reseteado = false;
		}

		// One module per frame. For example, with Horizont 100, DistMod 50 and the player at Z 0,
		// modules go to 0, 50, 100 and 150 over four frames, and placement stops once ModZ passes
		// 130.
		if (Jugador.PosZ + Horizont + 30 > ModZ)
		{
			PosicionarMod ();
		}

		// Uses the same look-ahead as modules but without the extra 30, so scenery rows fill in
		// slightly later than track.
		if (Jugador.PosZ + Horizont > SecZ)
		{
			PosicionarSec ();
		}

		// Places one table cell per frame. PwrZ moves only after all 45 cells of a block are read,
		// so a block spawns over 45 consecutive frames once the player's Z plus Horizont has
		// passed PwrZ.
		if (Jugador.PosZ + Horizont > PwrZ) 
		{
			PosPwrs ();
		}

		// Posicionar arcoiris

		if (Arcoiris != null && Jugador.PosZ + 150 > RBDist) 
		{
			// The roll happens 150 units ahead of the player, and moving RBDist by 150 gives each
			// 150-unit stretch exactly one roll.
			PosRB ();
			RBDist += 150;
		}



        //----------------------------

		if (BTiempoPCheck) 
		{
			// ChecarTipoReto sets each flag below at reset and IniRetoVar clears them. An active
			// check runs every frame and indexes CadenaReto by its slot number, so a flag must
			// never be set while its slot is still -1.
			ChecarTiempoP ();
		}
		
		if (B1ImanCheck) 
		{
			Checar1Iman();
		}  
		if (B1EscudoCheck) 
		{
			Checar1Escudo();
		}  
		if (B1TurboCheck) 
		{
			Checar1Turbo();
		}  
		if (B1DobleCheck) 
		{
			Checar1Doble();
		}  
		if (B1PwrUpCheck) 
		{
			Checar1PwrUp();
		}  

		//----
		if (BTImanCheck) 
		{
			ChecarTiempoIman();
		}   
		if (BTEscudoCheck) 
		{
			ChecarTiempoEscudo();
		}   
		if (BTTurboCheck) 
		{
			ChecarTiempoTurbo();
		}   
		if (BTDobleCheck) 
		{
			ChecarTiempoDoble();
		}   
		

		//--
		if (BMetrosCheck) 
		{
			ChecarMetros();
		}
		

		//----
		if (BScoreCheck) 
		{
			ChecarScore();
		}    
		if (BScImanCheck) 
		{
			ChecarScIman();
		}   
		if (BScEscudoCheck) 
		{
			ChecarScEscudo();
		}   
		if (BScTurboCheck) 
		{
			ChecarScTurbo();
		}   
		if (BScDobleCheck) 
		{
			ChecarScDoble();
		}  


		//----
		if (BNoImanCheck) 
		{
			ChecarNoIman();
		}    
		if (BNoEscudoCheck) 
		{
			ChecarNoEscudo();
		}  
		if (BNoTurboCheck) 
		{
			ChecarNoTurbo();
		}  
		if (BNoDobleCheck) 
		{
			ChecarNoDoble();
		}  
		if (BNoEsquivadosCheck) 
		{
			ChecarNoEsquivados();
		}
        if (BNoBarridosCheck)
        {
            ChecarNoBarridos();
        }
        if (BNoSaltadosCheck)
        {
            ChecarNoSaltados();
		}
    }
	/// <summary>
	/// During play the bend is stepped only when the gate is open and the path is curved. While
	/// Reset is set, it is stepped whenever the gate is open, regardless of menu, pause or path
	/// type.
	/// </summary>
	void FixedUpdate()
	{
         //------------
        if(!Jugador.Menu && !Jugador.Pausa && Curvo != null && Jugador.CaminoCurvo && !Jugador.Reset && ModCurva)
        {
            CambiaCurva();
        }
        // This branch doesn't check CaminoCurvo, but ModCurva can only be true once a CambiaCurva
        // call has run, and Resetear makes that call only on a curved path.
        if(Curvo != null && Jugador.Reset )
        {
            if(ModCurva)
            {
                CambiaCurva();
            }
            
            Debug.Log("Si entra ACA!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            CurvaEmpezada = true;
        }
        //------------

    }
    //-------------------------------
    void PosicionarMod()
	{
		Modulos [contMod].transform.position = new Vector3 (0, 0, ModZ);
		ModZ += DistMod;
		contMod++;
		if (contMod == Modulos.Length) 
		{
			contMod=0;		
		}
	}

	/// <summary>
	/// Places one right-hand and one left-hand piece at the same SecZ before moving on to the next
	/// row.
	/// </summary>
	void PosicionarSec()
	{
        PosSecDer();
        PosSecIzq ();

        SecZ += DistSec;
    }
    //---------------------------------
    void PosRB()
    {
        // The integer Random.Range excludes its upper bound, so rand is 0 to 99 and values 51 to
        // 99 spawn a rainbow: 49 chances in 100.
        int rand = Random.Range(0, 100);
        if ( rand > 50)
        {
            GameObject rb = Instantiate(Arcoiris) as GameObject;
            Rainbow tempRb = rb.GetComponent<Rainbow>();
            tempRb.Prime = false;
            tempRb.transform.position = new Vector3(0, 0, RBDist);
        }
    }
    //------------------------------
    void PosSecDer ()
	{
		// The integer range 0 to 3 picks one of the four pools with equal odds.
		int rand = Random.Range(0,4);
		
		switch (rand) 
		{

		case 0:
			// A slot still marked Asignado is passed over, but the cursor still advances, so this
			// side of the row stays empty this time.
			if (!SecAs[contA].Asignado) 
			{
				// The position is drawn first, then Rotar runs, then the slot is marked taken so
				// later passes skip it until Asignado is cleared.
				SecAs [contA].transform.position = new Vector3 (Random.Range (DistMinX, DistMinX + DistX), Random.Range (DistY, 0), SecZ);
                SecAs [contA].Rotar();
                SecAs [contA].Asignado = true;
				
				contA++;
				if (contA==SecAs.Length)
				{
					contA=0;
				}
			}
			else
			{
				contA++;
				if (contA==SecAs.Length)
				{
					contA=0;
				}
			}
			break;
			
		case 1:
			if (!SecBs[contB].Asignado) 
			{
				SecBs [contB].transform.position = new Vector3 (Random.Range (DistMinX, DistMinX + DistX), Random.Range (DistY, 0), SecZ);
                SecBs [contB].Rotar();
                SecBs [contB].Asignado = true;
				
				contB++;
				if (contB==SecBs.Length)
				{
					contB=0;
				}
			}
			else
			{
				contB++;
				if (contB==SecBs.Length)
				{
					contB=0;
				}
			}
			break;
			
		case 2:
			if (!SecCs[contC].Asignado) 
			{
				SecCs [contC].transform.position = new Vector3 (Random.Range (DistMinX, DistMinX + DistX), Random.Range (DistY, 0), SecZ);
                SecCs [contC].Rotar();
                SecCs [contC].Asignado = true;
				
				contC++;
				if (contC==SecCs.Length)
				{
					contC=0;
				}
			}
			else
			{
				contC++;
				if (contC==SecCs.Length)
				{
					contC=0;
				}
			}
			break;
			
		case 3:
			if (!SecDs[contD].Asignado) 
			{
				SecDs [contD].transform.position = new Vector3 (Random.Range (DistMinX, DistMinX + DistX), Random.Range (DistY, 0), SecZ);
                SecDs [contD].Rotar();
                SecDs [contD].Asignado = true;
				
				contD++;
				if (contD==SecDs.Length)
				{
					contD=0;
				}
			}
			else
			{
				contD++;
				if (contD==SecDs.Length)
				{
					contD=0;
				}
			}
			break;
			
		}
	}
	
	void PosSecIzq()
	{
		// Mirror of PosSecDer. Because both share contA to contD, two calls in the same row that
		// hit the same pool take consecutive slots.
		int rand = Random.Range (0, 4);
		
		switch (rand) 
		{
			
		case 0:
			if (!SecAs[contA].Asignado) 
			{
				// X is drawn from the negative mirror of the right-hand band, between -(DistMinX +
				// DistX) and -DistMinX.
				SecAs [contA].transform.position = new Vector3 (Random.Range (-DistMinX - DistX, -DistMinX), Random.Range (DistY, 0), SecZ);
                SecAs [contA].Rotar();
                SecAs [contA].Asignado = true;
				
				contA++;
				if (contA==SecAs.Length)
				{
					contA=0;
				}
			}
			else
			{
				contA++;
				if (contA==SecAs.Length)
				{
					contA=0;
				}
			}
			break;
			
		case 1:
			if (!SecBs[contB].Asignado) 
			{
				SecBs [contB].transform.position = new Vector3 (Random.Range (-DistMinX - DistX, -DistMinX), Random.Range (DistY, 0), SecZ);
                SecBs [contB].Rotar();
                SecBs [contB].Asignado = true;
				
				contB++;
				if (contB==SecBs.Length)
				{
					contB=0;
				}
			}
			else
			{
				contB++;
				if (contB==SecBs.Length)
				{
					contB=0;
				}
			}
			break;
			
		case 2:
			if (!SecCs[contC].Asignado) 
			{
				SecCs [contC].transform.position = new Vector3 (Random.Range (-DistMinX - DistX, -DistMinX), Random.Range (DistY, 0), SecZ);
                SecCs [contC].Rotar();
                SecCs [contC].Asignado = true;
				
				contC++;
				if (contC==SecCs.Length)
				{
					contC=0;
				}
			}
			else
			{
				contC++;
				if (contC==SecCs.Length)
				{
					contC=0;
				}
			}
			break;
			
		case 3:
			if (!SecDs[contD].Asignado) 
			{
				SecDs [contD].transform.position = new Vector3 (Random.Range (-DistMinX - DistX, -DistMinX), Random.Range (0, DistY), SecZ);
                SecDs [contD].Rotar();
                SecDs [contD].Asignado = true;
				
				contD++;
				if (contD==SecDs.Length)
				{
					contD=0;
				}
			}
			else
			{
				contD++;
				if (contD==SecDs.Length)
				{
					contD=0;
				}
			}
			break;
			
		}



	}
	/// <summary>
	/// Maps LevelId 0 to 30 to the table named "level_" plus the number. Any other LevelId leaves
	/// Op as it was. IncreOP calls this again after each block, so the same pattern repeats down
	/// the track.
	/// </summary>
	void SelOp()
	{
		if (Jugador.LevelId == 0) 
		{
			Op = LevelConfig.LoadLevel ("level_0");
		}
		if (Jugador.LevelId == 1) 
		{
			Op = LevelConfig.LoadLevel ("level_1");
		}
		if (Jugador.LevelId == 2) 
		{
			Op = LevelConfig.LoadLevel ("level_2");
		}
		if (Jugador.LevelId == 3) 
		{
			Op = LevelConfig.LoadLevel ("level_3");
		}
		if (Jugador.LevelId == 4) 
		{
			Op = LevelConfig.LoadLevel ("level_4");
		}
		if (Jugador.LevelId == 5) 
		{
			Op = LevelConfig.LoadLevel ("level_5");
		}
		if (Jugador.LevelId == 6) 
		{
			Op = LevelConfig.LoadLevel ("level_6");
		}
		if (Jugador.LevelId == 7) 
		{
			Op = LevelConfig.LoadLevel ("level_7");
		}
		if (Jugador.LevelId == 8) 
		{
			Op = LevelConfig.LoadLevel ("level_8");
		}
		if (Jugador.LevelId == 9) 
		{
			Op = LevelConfig.LoadLevel ("level_9");
		}
		if (Jugador.LevelId == 10) 
		{
			Op = LevelConfig.LoadLevel ("level_10");
		}
		if (Jugador.LevelId == 11) 
		{
			Op = LevelConfig.LoadLevel ("level_11");
		}
		if (Jugador.LevelId == 12) 
		{
			Op = LevelConfig.LoadLevel ("level_12");
		}
		if (Jugador.LevelId == 13) 
		{
			Op = LevelConfig.LoadLevel ("level_13");
		}
		if (Jugador.LevelId == 14) 
		{
			Op = LevelConfig.LoadLevel ("level_14");
		}
		if (Jugador.LevelId == 15) 
		{
			Op = LevelConfig.LoadLevel ("level_15");
		}
		if (Jugador.LevelId == 16) 
		{
			Op = LevelConfig.LoadLevel ("level_16");
		}
		if (Jugador.LevelId == 17) 
		{
			Op = LevelConfig.LoadLevel ("level_17");
		}
		if (Jugador.LevelId == 18) 
		{
			Op = LevelConfig.LoadLevel ("level_18");
		}
		if (Jugador.LevelId == 19) 
		{
			Op = LevelConfig.LoadLevel ("level_19");
		}
		if (Jugador.LevelId == 20) 
		{
			Op = LevelConfig.LoadLevel ("level_20");
		}
		if (Jugador.LevelId == 21) 
		{
			Op = LevelConfig.LoadLevel ("level_21");
		}
		if (Jugador.LevelId == 22) 
		{
			Op = LevelConfig.LoadLevel ("level_22");
		}
		if (Jugador.LevelId == 23) 
		{
			Op = LevelConfig.LoadLevel ("level_23");
		}
		if (Jugador.LevelId == 24) 
		{
			Op = LevelConfig.LoadLevel ("level_24");
		}
		if (Jugador.LevelId == 25) 
		{
			Op = LevelConfig.LoadLevel ("level_25");
		}
		if (Jugador.LevelId == 26) 
		{
			Op = LevelConfig.LoadLevel ("level_26");
		}
		if (Jugador.LevelId == 27) 
		{
			Op = LevelConfig.LoadLevel ("level_27");
		}
		if (Jugador.LevelId == 28) 
		{
			Op = LevelConfig.LoadLevel ("level_28");
		}
		if (Jugador.LevelId == 29) 
		{
			Op = LevelConfig.LoadLevel ("level_29");
		}
		if (Jugador.LevelId == 30) 
		{
			Op = LevelConfig.LoadLevel ("level_30");
		}
	}
	/// <summary>
	/// Rebuilds the run state. The challenge data must be read before the flags are set, and
	/// nivelEscena must be worked out before GetRetos reads the saved challenges by scene, level and
	/// slot.
	/// Placement counters and the bend state go back to zero so that track generation starts again
	/// from Z 0.
	/// </summary>
	void Resetear()
	{
		Debug.Log ("Resetear------------------------------");
        // Fresh arrays of three entries, one per challenge slot. CadenaReto entries start null
        // until a check writes them.
        retoType=new string[3];
		retoCant=new int[3];
		retoDone=new bool[3];
		CadenaReto=new string[3];
		// Clearing first matters: ChecarTipoReto only ever sets flags, so without this, checks
		// from the previous run would stay active next to the new ones.
		IniRetoVar ();
        CheckNivelEscena();
		GetRetos();
		// A type that matches no case activates nothing for that slot. If two slots share a type,
		// the later slot's target and slot number overwrite the earlier one's.
		ChecarTipoReto(retoType[0],retoCant[0],0);
		ChecarTipoReto(retoType[1],retoCant[1],1);
		ChecarTipoReto(retoType[2],retoCant[2],2);

		// Placement restarts from Z 0, and the first power-up block begins 30 units in. Pooled
		// objects keep their old positions until Update places them again.
		ModZ = 0;
		SecZ = 0;
		PwrZ = 30;
		
		contMod = 0;
		contA = 0;
		contB = 0;
		contC = 0;
		contD = 0;
		
		// The cursor goes back to lane 0, row 0 before SelOp reloads the table, so the first block
		// starts with its first cell.
		OPi = 0;
		OPj = 0;
		
		SelOp ();
		//--------------------
		CurvaAsignadaX = false;
		CurvaAsignadaY = false;
		CX1stTime = false;
		CY1stTime = false;
		CXMin = 0;
		CXMax = 0;
		CYMin = 0;
		CYMax = 0;
		DivX = 0;
		DivY = 0;
		CSentidoX = 0;
		CSentidoY = 0;
		ModCurva = false;
		CurvaEmpezada = false;

		RBDist = 0;


        //-------------------------
        if (Curvo != null && Jugador.CaminoCurvo )
        {
            // This call opens the bend loop: it draws both axes' ranges and starts the waits that
            // turn ModCurva on.
            CambiaCurva();
            Debug.Log("Curvando");
        }
        //-------------------------
        Reseteado = true;
	}

	/// <summary>
	/// Spawns the item for one cell and moves the cursor on. For example, with OPi 2, OPj 5 and
	/// PwrZ 30, the item goes to X = DistCarril and Z = 30 + 4×5 = 50.
	/// </summary>
	void PosPwrs()
	{
		Debug.Log ("--- PosPwrs ---");
		float carrilX = 0;
		
		// IncreOP keeps OPi between 0 and 2, so the default lane of X 25 only applies if OPi is
		// set to some other value from outside.
		switch (OPi) 
		{
		case 0:
			carrilX=-Jugador.DistCarril;
			break;
		case 1:
			carrilX=0;
			break;
		case 2:
			carrilX=Jugador.DistCarril;
			break;
		default:
			carrilX=25;
			break;
		}
        Debug.Log("POWER UP - " + OPi + " - " + OPj);
        if (OPi == 1 && OPj == 12)
        {
            Debug.Log("============================================================================================ POWER UP = "+Op [OPi, OPj]);
        }
		
		// Each branch calls IncreOP once, so exactly one cell is read per call. Every prefab,
		// including obstacles and tutorial markers, must carry a PowerUp component, or the Prime
		// line throws.
		switch (Op [OPi, OPj]) 
		{
		// An empty cell spawns nothing but still moves the cursor.
		case 0:
			IncreOP();
			
			break;
		case 1: // Coin				
			// Prime is cleared on each spawned copy. Height differs by item: 0.2 for coins, 1 for
			// magnet and turbo, 1.5 for tutorial markers and the end marker, and 0 for the rest.
			GameObject tempC=Instantiate(Coin) as GameObject;
			PowerUp pwuC=tempC.GetComponent<PowerUp>();
			pwuC.Prime=false;
			pwuC.transform.position= new Vector3(carrilX,0.2f,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 2: // Iman				
			GameObject tempIm=Instantiate(Iman) as GameObject;
			PowerUp pwuIm=tempIm.GetComponent<PowerUp>();
			pwuIm.Prime=false;
			pwuIm.transform.position= new Vector3(carrilX,1,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 3: // Escudo				
			GameObject tempE=Instantiate(Escudo) as GameObject;
			PowerUp pwuE=tempE.GetComponent<PowerUp>();
			pwuE.Prime=false;
			pwuE.transform.position= new Vector3(carrilX,0,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 4: // Turbo				
			GameObject tempT=Instantiate(Turbo) as GameObject;
			PowerUp pwuT=tempT.GetComponent<PowerUp>();
			pwuT.Prime=false;
			pwuT.transform.position= new Vector3(carrilX,1,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 5: // 2x				
			GameObject temp2x=Instantiate(Puntos2X) as GameObject;
			PowerUp pwu2x=temp2x.GetComponent<PowerUp>();
			pwu2x.Prime=false;
			pwu2x.transform.position= new Vector3(carrilX,0,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 6: // Obs1				
			GameObject temp1=Instantiate(Obs1) as GameObject;
			PowerUp pwu1=temp1.GetComponent<PowerUp>();
			pwu1.Prime=false;
			pwu1.transform.position= new Vector3(carrilX,0,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 7: // Obs2		
			GameObject temp2=Instantiate(Obs2) as GameObject;
			PowerUp pwu2=temp2.GetComponent<PowerUp>();
			pwu2.Prime=false;
			pwu2.transform.position= new Vector3(carrilX,0,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
		case 8: // Obs3	
			GameObject temp3=Instantiate(Obs3) as GameObject;
			PowerUp pwu3=temp3.GetComponent<PowerUp>();
			pwu3.Prime=false;
			pwu3.transform.position= new Vector3(carrilX,0,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;

		case 9: // TutoBrinco	
			GameObject tempTb=Instantiate(TutoBrinco) as GameObject;
			PowerUp pwuTb=tempTb.GetComponent<PowerUp>();
			pwuTb.Prime=false;
			pwuTb.transform.position= new Vector3(carrilX,1.5f,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;

		case 10: // TutoBarrida	
			GameObject tempTbr=Instantiate(TutoBarrida) as GameObject;
			PowerUp pwuTbr=tempTbr.GetComponent<PowerUp>();
			pwuTbr.Prime=false;
			pwuTbr.transform.position= new Vector3(carrilX,1.5f,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;

		case 11: // TutoEsquivar	
			GameObject tempTe=Instantiate(TutoEsquivar) as GameObject;
			PowerUp pwuTe=tempTe.GetComponent<PowerUp>();
			pwuTe.Prime=false;
			pwuTe.transform.position= new Vector3(carrilX,1.5f,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;
        //--------------------------------------------
            case 12: // Fin	
			GameObject tempf=Instantiate(Fin) as GameObject;
			PowerUp pwuf=tempf.GetComponent<PowerUp>();
			pwuf.Prime=false;
			pwuf.transform.position= new Vector3(carrilX,1.5f,PwrZ+4*OPj);
			StartCoroutine (Esperar (0.1f));
			IncreOP();
			
			break;  
        //--------------------------------------------
                default:
			// An unknown code is logged and skipped, and the cursor still moves so the layout
			// doesn't stall on it.
			Debug.Log("Se cometio un error");
			IncreOP();
			
			break;
		}
	}

	/// <summary>
	/// Walks the table lane by lane, then row by row. For example, from OPi 2, OPj 14, OPi becomes
	/// 3, which wraps it to 0 and makes OPj 15. That passes 14, so PwrZ gains 60 (15 rows × 4
	/// units), the table reloads and OPj returns to 0.
	/// </summary>
	void IncreOP()
	{
		OPi++;
		if (OPi > 2) 
		{
			OPj++;
			OPi=0;
		}
		// The 60-unit jump matches the 15 rows at 4 units each, so blocks join end to end. Op must
		// have at least 3 lanes and 15 rows.
		if (OPj > 14) 
		{
			PwrZ+=60;
			SelOp();
			OPj=0;
		}
	}

	/// <summary>
	/// Turns one challenge slot into an active check by recording its target and slot number. The
	/// "Un" types also set the matching Jugador flag, which their checks require as well.
	/// </summary>
	void ChecarTipoReto(string Type, int cant, int i)
	{
		Debug.Log ("CHECAR TIPO DE RETO | Tipo "+Type + " | cantidad "+cant+" | i "+i);
		
		switch (Type) 
		{
		case "TiempoP":
			BTiempoPCheck=true;
			BTiempoPCant=cant;
			BTiempoPnumReto=i;
			break;
		// The Jugador flag set here is also part of the completion test in Checar1Iman; the other
		// "Un" cases follow the same pattern.
		case "UnIman":
			Jugador.UnIman=true;
			B1ImanCheck=true;
			B1ImanCant=cant;
			B1ImannumReto=i;
			break;
		case "UnEscudo":
			Jugador.UnEscudo=true;
			B1EscudoCheck=true;
			B1EscudoCant=cant;
			B1EscudonumReto=i;
			break;
		case "UnTurbo":
			Jugador.UnTurbo=true;
			B1TurboCheck=true;
			B1TurboCant=cant;
			B1TurbonumReto=i;
			break;
		case "UnDoble":
			Jugador.UnDoble=true;
			B1DobleCheck=true;
			B1DobleCant=cant;
			B1DoblenumReto=i;
			break;
        case "UnPwrUp":
            Jugador.UnPwrUp = true;
			B1PwrUpCheck=true;
            B1PwrUpCant = cant;
			B1PwrUpnumReto=i;
            Debug.Log("UnPwrUp | B1PwrUpCheck " + B1PwrUpCheck + " | B1PwrUpCant " + B1PwrUpCant + " | B1PwrUpnumReto "+B1PwrUpnumReto);
			break;
		case "SecIman":
			BTImanCheck=true;
			BTImanCant=cant;
			BTImannumReto=i;
			break;
		case "SecTurbo":
			BTTurboCheck=true;
			BTTurboCant=cant;
			BTTurbonumReto=i;
			break;
		case "SecDoble":
			BTDobleCheck=true;
			BTDobleCant=cant;
			BTDoblenumReto=i;
			break;
		case "SecEscudo":
			BTEscudoCheck=true;
			BTEscudoCant=cant;
			BTEscudonumReto=i;
			break;
		case "Metros":
			BMetrosCheck=true;
			BMetrosCant=cant;
			BMetrosnumReto=i;
			break;
		case "Score":
			BScoreCheck=true;
			BScoreCant=cant;
			BScorenumReto=i;
			break;
		case "ScIman":
			BScImanCheck=true;
			BScImanCant=cant;
			BScImannumReto=i;
			break;
		case "ScEscudo":
			BScEscudoCheck=true;
			BScEscudoCant=cant;
			BScEscudonumReto=i;
			break;
		case "ScTurbo":
			BScTurboCheck=true;
			BScTurboCant=cant;
			BScTurbonumReto=i;
			break;
		case "ScDoble":
			BScDobleCheck=true;
			BScDobleCant=cant;
			BScDoblenumReto=i;
			break;
		case "NoIman":
			BNoImanCheck=true;
			BNoImanCant=cant;
			BNoImannumReto=i;
			break;
		case "NoEscudo":
			BNoEscudoCheck=true;
			BNoEscudoCant=cant;
			BNoEscudonumReto=i;
			break;
		case "NoTurbo":
			BNoTurboCheck=true;
			BNoTurboCant=cant;
			BNoTurbonumReto=i;
			break;
		case "NoDoble":
			BNoDobleCheck=true;
			BNoDobleCant=cant;
			BNoDoblenumReto=i;
			break;
		case "NoEsquivados":
			BNoEsquivadosCheck=true;
			BNoEsquivadosCant=cant;
			BNoEsquivadosnumReto=i;
			break;
        case "NoBarridos":
            BNoBarridosCheck = true;
            BNoBarridosCant = cant;
            BNoBarridosnumReto = i;
            break;
        case "NoSaltados":
            BNoSaltadosCheck = true;
            BNoSaltadosCant = cant;
            BNoSaltadosnumReto = i;
            break;
        }
	}
	//----------------------
	void ChecarTiempoP()
	{
		CadenaReto[BTiempoPnumReto]=Mathf.Floor (Jugador.TiempoPartida) + "/" + BTiempoPCant;
		
		// Once met, the slot is marked done and saved again on every frame for as long as the
		// check stays active.
		if(Jugador.TiempoPartida >= BTiempoPCant)
		{
			retoDone[BTiempoPnumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BTiempoPnumReto, true);
		}
		
	}
	void Checar1Iman()
	{
		CadenaReto[B1ImannumReto]=Jugador.ScoreIman.ToString() + "/" + B1ImanCant;
		
		// Uses the non-short-circuit &, so both sides are evaluated, with the same result as &&.
		// The count alone isn't enough: Jugador.UnIman must still be true.
		if(Jugador.ScoreIman >= B1ImanCant & Jugador.UnIman)
		{
			retoDone[B1ImannumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, B1ImannumReto, true);
		}
		
	}
	void Checar1Escudo()
	{
		CadenaReto[B1EscudonumReto]=Jugador.ScoreEscudo.ToString() + "/" + B1EscudoCant;
		
		if(Jugador.ScoreEscudo >= B1EscudoCant & Jugador.UnEscudo)
		{
			retoDone[B1EscudonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, B1EscudonumReto, true);
		}
		
	}
	void Checar1Turbo()
	{
		CadenaReto[B1TurbonumReto]=Jugador.ScoreTurbo.ToString() + "/" + B1TurboCant;
		
		if(Jugador.ScoreTurbo >= B1TurboCant & Jugador.UnTurbo)
		{
			retoDone[B1TurbonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, B1TurbonumReto, true);
		}
		
	}
	void Checar1Doble()
	{
		CadenaReto[B1DoblenumReto]=Jugador.ScoreDoble.ToString() + "/" + B1DobleCant;
		
		if(Jugador.ScoreDoble >= B1DobleCant & Jugador.UnDoble)
		{
			retoDone[B1DoblenumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, B1DoblenumReto, true);
		}
		
	}
	/// <summary>
	/// Takes the highest count among the four power-up scores; a tie at the top gives that count.
	/// </summary>
	void Checar1PwrUp()
	{
		int max;
		
		if (Jugador.ScoreIman >= Jugador.ScoreEscudo && 
            Jugador.ScoreIman >= Jugador.ScoreTurbo &&
            Jugador.ScoreIman >= Jugador.ScoreDoble)
		{
			max=Jugador.ScoreIman;
		}

		else if (Jugador.ScoreTurbo >= Jugador.ScoreEscudo && 
            Jugador.ScoreTurbo >= Jugador.ScoreIman &&
                 Jugador.ScoreTurbo >= Jugador.ScoreDoble)
		{
			max=Jugador.ScoreTurbo;
		}
		else if (Jugador.ScoreEscudo >= Jugador.ScoreIman && 
                 Jugador.ScoreEscudo >= Jugador.ScoreTurbo &&
                 Jugador.ScoreEscudo >= Jugador.ScoreDoble)
		{
			max=Jugador.ScoreEscudo;
		}
		else
		{
            max = Jugador.ScoreDoble;
        }
		
		CadenaReto[B1PwrUpnumReto]=max.ToString() + "/" + B1PwrUpCant;
		
		if(max >= B1PwrUpCant)
		{
			retoDone[B1PwrUpnumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, B1PwrUpnumReto, true);
		}
		
	}

	/// <summary>
	/// The time-with-power-up checks below all show floored seconds and compare the raw float value
	/// against the target.
	/// </summary>
	void ChecarTiempoIman()
	{
		CadenaReto[BTImannumReto]=Mathf.Floor (Jugador.SecIman) + "/" + BTImanCant;
		
		if(Jugador.SecIman >= BTImanCant)
		{
			retoDone[BTImannumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BTImannumReto, true);
		}
		
	}
	void ChecarTiempoEscudo()
	{
		CadenaReto[BTEscudonumReto]=Mathf.Floor (Jugador.SecEscudo) + "/" + BTEscudoCant;
		
		if(Jugador.SecEscudo >= BTEscudoCant)
		{
			retoDone[BTEscudonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BTEscudonumReto, true);
		}
		
	}
	void ChecarTiempoTurbo()
	{
		CadenaReto[BTTurbonumReto]=Mathf.Floor (Jugador.SecTurbo) + "/" + BTTurboCant;
		
		if(Jugador.SecTurbo >= BTTurboCant)
		{
			retoDone[BTTurbonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BTTurbonumReto, true);
		}
		
	}
	void ChecarTiempoDoble()
	{
		CadenaReto[BTDoblenumReto]=Mathf.Floor (Jugador.SecDoble) + "/" + BTDobleCant;
		
		if(Jugador.SecDoble >= BTDobleCant)
		{
			retoDone[BTDoblenumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BTDoblenumReto, true);
		}
		
	}
	void ChecarMetros()
	{
		CadenaReto[BMetrosnumReto]=Jugador.metros.ToString() + "/" + BMetrosCant;
		
		if(Jugador.metros >= BMetrosCant)
		{
			retoDone[BMetrosnumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BMetrosnumReto, true);
		}
		
	}

	void ChecarScore()
	{
		CadenaReto[BScorenumReto]=Jugador.Score.ToString() + "/" + BScoreCant;
		
		if(Jugador.Score >= BScoreCant)
		{
			retoDone[BScorenumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BScorenumReto, true);
		}
		
	}
	void ChecarScIman()
	{
		CadenaReto[BScImannumReto]=Jugador.ScoreIman.ToString() + "/" + BScImanCant;
		
		if(Jugador.ScoreIman >= BScImanCant)
		{
			retoDone[BScImannumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BScImannumReto, true);
		}
		
	}
	void ChecarScEscudo()
	{
		CadenaReto[BScEscudonumReto]=Jugador.ScoreEscudo.ToString() + "/" + BScEscudoCant;
		
		if(Jugador.ScoreEscudo >= BScEscudoCant)
		{
			retoDone[BScEscudonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BScEscudonumReto, true);
		}
		
	}
	void ChecarScTurbo()
	{
		CadenaReto[BScTurbonumReto]=Jugador.ScoreTurbo.ToString() + "/" + BScTurboCant;
		
		if(Jugador.ScoreTurbo >= BScTurboCant)
		{
			retoDone[BScTurbonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BScTurbonumReto, true);
		}
		
	}
	void ChecarScDoble()
	{
		CadenaReto[BScDoblenumReto]=Jugador.ScoreDoble.ToString() + "/" + BScDobleCant;
		
		if(Jugador.ScoreDoble >= BScDobleCant)
		{
			retoDone[BScDoblenumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BScDoblenumReto, true);
		}
		
	}

	/// <summary>
	/// Each check from here down compares a counter on Jugador against its target and counts the
	/// slot done once the counter reaches it. NoEsquivados, NoBarridos and NoSaltados read
	/// HitLados, HitArriba and HitAbajo.
	/// </summary>
	void ChecarNoIman()
	{
		CadenaReto[BNoImannumReto]=Jugador.NoIman.ToString() + "/" + BNoImanCant;
		
		if(Jugador.NoIman >= BNoImanCant)
		{
			retoDone[BNoImannumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoImannumReto, true);
		}
		
	}
	void ChecarNoEscudo()
	{
		CadenaReto[BNoEscudonumReto]=Jugador.NoEscudo.ToString() + "/" + BNoEscudoCant;
		
		if(Jugador.NoEscudo >= BNoEscudoCant)
		{
			retoDone[BNoEscudonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoEscudonumReto, true);
		}
		
	}
	void ChecarNoTurbo()
	{
		CadenaReto[BNoTurbonumReto]=Jugador.NoTurbo.ToString() + "/" + BNoTurboCant;
		
		if(Jugador.NoTurbo >= BNoTurboCant)
		{
			retoDone[BNoTurbonumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoTurbonumReto, true);
		}
		
	}
	void ChecarNoDoble()
	{
		CadenaReto[BNoDoblenumReto]=Jugador.NoDoble.ToString() + "/" + BNoDobleCant;
		
		if(Jugador.NoDoble >= BNoDobleCant)
		{
			retoDone[BNoDoblenumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoDoblenumReto, true);
		}
		
	}
	void ChecarNoEsquivados()
	{
		CadenaReto[BNoEsquivadosnumReto]=Jugador.HitLados.ToString() + "/" + BNoEsquivadosCant;
		
		if(Jugador.HitLados >= BNoEsquivadosCant)
		{
			retoDone[BNoEsquivadosnumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoEsquivadosnumReto, true);
		}
		
	}
	void ChecarNoBarridos()
	{
		CadenaReto[BNoBarridosnumReto]=Jugador.HitArriba.ToString() + "/" + BNoBarridosCant;
		
		if(Jugador.HitArriba >= BNoBarridosCant)
		{
			retoDone[BNoBarridosnumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoBarridosnumReto, true);
		}
		
	}
	void ChecarNoSaltados()
	{
		CadenaReto[BNoSaltadosnumReto]=Jugador.HitAbajo.ToString() + "/" + BNoSaltadosCant;
		
		if(Jugador.HitAbajo >= BNoSaltadosCant)
		{
			retoDone[BNoSaltadosnumReto]=true;
			Jugador.set_challenge_state(EscenaId, nivelEscena, BNoSaltadosnumReto, true);
		}
		
	}
	/// <summary>
	/// Each slot is keyed by scene, level within the scene and slot number. Saved done states are
	/// loaded too, so a slot completed earlier shows as done, while its check keeps running.
	/// </summary>
	void GetRetos()
	{
		retoType[0] = Jugador.get_challenge_type(EscenaId, nivelEscena, 0);
		retoType[1] = Jugador.get_challenge_type(EscenaId, nivelEscena, 1);
		retoType[2] = Jugador.get_challenge_type(EscenaId, nivelEscena, 2);
		
		retoCant[0] = Jugador.get_challenge_quantity(EscenaId, nivelEscena, 0);
		retoCant[1] = Jugador.get_challenge_quantity(EscenaId, nivelEscena, 1);
		retoCant[2] = Jugador.get_challenge_quantity(EscenaId, nivelEscena, 2);
		
		// retoDone comes from storage; the checks only ever set it to true, never back to false.
		retoDone[0] = Jugador.get_challenge_state(EscenaId, nivelEscena, 0);
		retoDone[1] = Jugador.get_challenge_state(EscenaId, nivelEscena, 1);
		retoDone[2] = Jugador.get_challenge_state(EscenaId, nivelEscena, 2);
	}
	
	public IEnumerator Esperar(float Segundos)
	{
		yield return new WaitForSeconds(Segundos);
	}

    /// <summary>
    /// Turns the global LevelId into a position from 0 to 5 inside its group of six. For example,
    /// level 14 gives 1. Level 0 and levels above 30 match no case, so nivelEscena keeps its
    /// previous value.
    /// </summary>
    void CheckNivelEscena()
    {
        switch (Jugador.LevelId)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                nivelEscena = Jugador.LevelId - 1;
                break;
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
                nivelEscena = Jugador.LevelId - 7;
                break;
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                nivelEscena = Jugador.LevelId - 13;
                break;
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
                nivelEscena = Jugador.LevelId - 19;
                break;
            case 25:
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
                nivelEscena = Jugador.LevelId - 25;
                break;
        }
    }

    void IniRetoVar()
    {
        Debug.Log("IniRetoVar---------------------------------------");
        //------------Retos a cumplir-----------
        BTiempoPCheck = false;
        // Flags go false so Update stops calling the checks.
        B1ImanCheck = false; B1EscudoCheck = false; B1TurboCheck = false; B1DobleCheck = false; B1PwrUpCheck = false;
        BTImanCheck = false; BTEscudoCheck = false; BTTurboCheck = false; BTDobleCheck = false;
        BMetrosCheck = false;
        BScoreCheck = false; BScImanCheck = false; BScEscudoCheck = false; BScTurboCheck = false; BScDobleCheck = false;
        BNoImanCheck = false; BNoEscudoCheck = false; BNoTurboCheck = false; BNoDobleCheck = false; BNoEsquivadosCheck = false; BNoBarridosCheck = false; BNoSaltadosCheck = false;
        //-----
        BTiempoPCant = -1;
        // -1 marks "no challenge" for targets and slot numbers. An active check must never see a
        // slot number of -1, because it would index CadenaReto with it.
        B1ImanCant = -1; B1EscudoCant = -1; B1TurboCant = -1; B1DobleCant = -1; B1PwrUpCant = -1;
        BTImanCant = -1; BTEscudoCant = -1; BTTurboCant = -1; BTDobleCant = -1;
        BMetrosCant = -1;
        BScoreCant = -1; BScImanCant = -1; BScEscudoCant = -1; BScTurboCant = -1; BScDobleCant = -1;
        BNoImanCant = -1; BNoEscudoCant = -1; BNoTurboCant = -1; BNoDobleCant = -1; BNoEsquivadosCant = -1; BNoBarridosCant = -1; BNoSaltadosCant = -1;
        //-----
        BTiempoPnumReto = -1;
        B1ImannumReto = -1; B1EscudonumReto = -1; B1TurbonumReto = -1; B1DoblenumReto = -1; B1PwrUpnumReto = -1;
        BTImannumReto = -1; BTEscudonumReto = -1; BTTurbonumReto = -1; BTDoblenumReto = -1;
        BMetrosnumReto = -1;
        BScorenumReto = -1; BScImannumReto = -1; BScEscudonumReto = -1; BScTurbonumReto = -1; BScDoblenumReto = -1;
        BNoImannumReto = -1; BNoEscudonumReto = -1; BNoTurbonumReto = -1; BNoDoblenumReto = -1; BNoEsquivadosnumReto = -1; BNoBarridosnumReto = -1; BNoSaltadosnumReto = -1;

    }

    /// <summary>
    /// Each call either sets up or steps one sweep per axis. Each axis alternates: after a sweep up
    /// from min to max it draws a new min and sweeps down, and after a sweep down it draws a new
    /// max and sweeps up, so the bend stays continuous.
    /// </summary>
    public void CambiaCurva()
    {
        ///////////////////////////////////////////////////////////////////////////
        /////////////////////////////////// EJE Y /////////////////////////////////
        ///////////////////////////////////////////////////////////////////////////
        if (!CurvaAsignadaY)
        {
            // The first time, both ends are drawn and a random direction is chosen and then
            // flipped, which is still an even coin toss.
            if (!CY1stTime)
            {
                if (CSentidoY == 0)
                {                  
                    int sen = Random.Range(0, 2);
                    switch (sen)
                    {
                        case 0:
                            CSentidoY = 1;
                            break;
                        case 1:
                            CSentidoY = -1;
                            break;
                    }
                }

                #region Curva
                // Y limits: the min end is drawn from CurvaYMin up to 0 and the max end from 0 up
                // to CurvaYMax, and a zero limit pins that end at 0.
                if (CurvaYMin == 0)
                {
                    CYMin = 0;
                }
                else
                {
                    CYMin = Random.Range(CurvaYMin, 0);
                }
                if (CurvaYMax == 0)
                {
                    CYMax = 0;
                }
                else
                {
                    CYMax = Random.Range(0, CurvaYMax);
                }
                #endregion

                // The direction is flipped after drawing so that, on the first pass, the sweep
                // runs in the opposite direction from the one the coin picked.
                if (CSentidoY == 1)
                {

                    CSentidoY = -1;
                }
                else
                    CSentidoY = 1;

                CY1stTime = true;
            }
            else
            {
                // After a sweep up the bend sits near CYMax, so only CYMin is redrawn and the next
                // sweep goes down. After a sweep down only CYMax is redrawn.
                if (CSentidoY == 1)
                {
                    #region Curva
                    if (CurvaYMin == 0)
                    {
                        CYMin = 0;
                    }
                    else
                    {
                        CYMin = Random.Range(CurvaYMin, 1f);
                    }
                    #endregion
                    CSentidoY = -1;
                }
                else
                {
                    #region Curva
                    if (CurvaYMax == 0)
                    {
                        CYMax = 0;
                    }
                    else
                    {
                        CYMax = Random.Range(0, CurvaYMax);
                    }
                    #endregion
                    CSentidoY = 1;
                }
            }
            // The step size is the same for both directions. For example, CYMin -2, CYMax 3 and
            // SegCurva 10 give steps of 0.5, and a sweep up applies -1.5, -1, … until CYMin passes
            // 3.
            DivY = (CYMax - CYMin) / SegCurva;

            CurvaAsignadaY = true;

            StartCoroutine(EsperarCurva(0.01f));
        }
        else
        {
            // The end test runs before each step, so the last value applied can overshoot the end
            // by up to one step. If both limits are 0 the step is 0, the test never passes and the
            // axis stays at 0.
            if (CSentidoY == 1)
            {
                // When CYMin passes CYMax the sweep ends, and the next call sets up a new one.
                if (CYMin > CYMax)
                {
                    CurvaAsignadaY = false;
                }
                else
                {
                    CYMin += DivY;

                    Curvo._V_CW_Y_Bend_Size_GLOBAL = CYMin;
                }
            }
            else
            {
                if (CYMax < CYMin)
                {
                    CurvaAsignadaY = false;
                }
                else
                {
                    CYMax -= DivY;

                    Curvo._V_CW_Y_Bend_Size_GLOBAL = CYMax;
                }
            }
            StartCoroutine(EsperarCurva(0.05f));
        }
        ///////////////////////////////////////////////////////////////////////////
        /////////////////////////////////// EJE X /////////////////////////////////
        ///////////////////////////////////////////////////////////////////////////
        if (!CurvaAsignadaX)
        {
            // The X axis follows the same cycle as Y, with its own limits, state and waits. The
            // first draw takes CXMin between CurvaXMin and 1 and CXMax between 0.5 and CurvaXMax.
            if (!CX1stTime)
            {
                if (CSentidoX == 0)
                {
                    int sen = Random.Range(0, 2);
                    switch (sen)
                    {
                        case 0:
                            CSentidoX = 1;
                            break;
                        case 1:
                            CSentidoX = -1;
                            break;
                    }
                }

                #region Curva
                if (CurvaXMin == 0)
                {
                    CXMin = 0;
                }
                else
                {
                    CXMin = Random.Range(CurvaXMin, 1f);
                }
                if (CurvaXMax == 0)
                {
                    CXMax = 0;
                }
                else
                {
                    CXMax = Random.Range(0.5f, CurvaXMax);
                }
                #endregion

                if (CSentidoX == 1)
                {

                    CSentidoX = -1;
                }
                else
                    CSentidoX = 1;

                CX1stTime = true;
            }
            else
            {
                if (CSentidoX == 1)
                {
                    #region Curva
                    if (CurvaXMin == 0)
                    {
                        CXMin = 0;
                    }
                    else
                    {
                        CXMin = Random.Range(CurvaXMin, 1f);
                    }
                    #endregion
                    CSentidoX = -1;
                }
                else
                {
                    #region Curva
                    if (CurvaXMax == 0)
                    {
                        CXMax = 0;
                    }
                    else
                    {
                        CXMax = Random.Range(0, CurvaXMax);
                    }
                    #endregion
                    CSentidoX = 1;
                }
            }
            // The step size for X, as with Y. SegCurva set to 0 would make it infinite.
            DivX = (CXMax - CXMin) / SegCurva;

            CurvaAsignadaX = true;

            StartCoroutine(EsperarCurva(0.01f));
        }
        else
        {
            // Stepping the X axis; its wait after a step is 0.1 s, longer than the 0.05 s used for
            // Y.
            if (CSentidoX == 1)
            {
                if (CXMin > CXMax)
                {
                    CurvaAsignadaX = false;
                }
                else
                {
                    CXMin += DivX;

                    Curvo._V_CW_X_Bend_Size_GLOBAL = CXMin;
                }
            }
            else
            {
                if (CXMax < CXMin)
                {
                    CurvaAsignadaX = false;
                }
                else
                {
                    CXMax -= DivX;

                    Curvo._V_CW_X_Bend_Size_GLOBAL = CXMax;
                }
            }
            // Each call starts two waits, one per axis. The first to finish reopens the gate, and
            // a wait still pending from an earlier call can also reopen it.
            StartCoroutine(EsperarCurva(0.1f));
        }
    }

    /// <summary>
    /// StartCoroutine runs the body up to the first yield at once, so the gate is already closed
    /// when CambiaCurva returns. It reopens after the given scaled time.
    /// </summary>
    public IEnumerator EsperarCurva(float Segundos)
    {
        ModCurva = false;
        yield return new WaitForSeconds(Segundos);
        ModCurva = true;
    }


}
