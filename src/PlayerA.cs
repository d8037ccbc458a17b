/*
 * Drives the runner character in a lane-based run: Update reads input to pick a lane, jump or
 * slide, FixedUpdate pushes the character forward along z and ticks the timed power-ups, and
 * LateUpdate applies the jump arc or slide pose after both. Trigger contacts collect coins and
 * power-ups or start a crash, and a crash that runs out pauses the run. Public flags such as Menu,
 * Pausa and Reset are shared state that gate all three update methods, and a reset triggered by
 * CambiarNivel is spread over successive calls through the CountReset counter. The object survives
 * scene loads and also holds level, challenge, skin and unlock progress, saved through the
 * XMLsettings component and pushed to the Flash UI once that movie exists.
 */
using UnityEngine;
using System.Collections;

public class PlayerA : MonoBehaviour {
	
	/// <summary>
	/// Cube's local scale and position are kept equal to the BoxCollider caja's size and center, so
	/// the visible box always matches the hitbox: 0.8 tall when running, 0.3 tall while sliding.
	/// </summary>
	public GameObject Cube;
	public SkinnedMeshRenderer Skin;
	public BoxCollider caja;
	public ParticleSystem Polvo;
	public ParticleSystem VientoAlasDer;
	public ParticleSystem VientoAlasIzq;
	public SkinnedMeshRenderer AlasDer;
	public SkinnedMeshRenderer PlumasDer;
	public SkinnedMeshRenderer AlasIzq;
	public SkinnedMeshRenderer PlumasIzq;
	public GameObject Esfera;
	
	
	/// <summary>
	/// True on levels whose group has SkinFly set (see CambiarNivel); it shows the wing and feather
	/// renderers and stops the slide dust from being emitted.
	/// </summary>
	public bool Volador;
	public float VelLateral;
	public float VelFrontal;
	public float PosX;
	public float PosY;
	public float PosZ;
	/// <summary>
	/// Lane geometry: lanes sit at x = -DistCarril, 0 and +DistCarril. LimIzq and LimDer are the x
	/// bounds a lateral move may travel to from the current lane; in the centre they are
	/// -DistCarril and +DistCarril, in the right lane 0 and +DistCarril, in the left lane
	/// -DistCarril and 0.
	/// </summary>
	public float DistCarril;
	public bool Derecha;
	public bool Izquierda;
	public float LimDer;
	public float LimIzq;
	public bool CarrilCen;
	public bool CarrilDer;
	public bool CarrilIzq;
	
	public float VelBrinco;
	public float AltBrinco;
	/// <summary>
	/// Phase of the jump arc in radians, from 0 to about 3.14; Jump sets it to -1 on landing, and
	/// the W key sets it back to 0 to start a new jump.
	/// </summary>
	public float AngBrinco;
	public float VelBarrida;
	public bool Brinco;
	public bool Barrida;
	public bool CrashUp;
	public bool CrashDown;
	public bool CrashFront;
	/// <summary>
	/// Seconds left in the current crash. While it is above 0, forward running and lateral moves
	/// are blocked and Chocar runs each physics step; Reset1 and Resetear drive it to 0 or below.
	/// </summary>
	public float Tiempochoque;
	bool Arriba;
	bool Barrer;
	/// <summary>
	/// Seconds left in the slide; the S key sets it to 1 and Deslizar counts it down.
	/// </summary>
	public int ContBrinco;
	public float ContBarrida;
	
	public AudioClip ABrinco;
	public AudioClip ABarrida;
	public AudioClip ALados;
	public AudioClip AMenu;
	public AudioClip ACoin;
	public AudioClip AIman;
	public AudioClip ADoble;
	public AudioClip ATurbo;
	public AudioClip AEscudo;
	public AudioClip ADesEscudo;
	public AudioClip AGolpe;
	public AudioClip AHerido;
	
	/// <summary>
	/// Pausa stops the run logic in all three update methods. While paused, or while Menu is set, a
	/// pending Reset is processed one Resetear step per call.
	/// </summary>
	public bool Pausa;
	public bool Reset;
	public bool Menu;
	/// <summary>
	/// Counts down the staged reset in Resetear; CambiarNivel and Start set it to 40.
	/// </summary>
	public int CountReset;
	
	/// <summary>
	/// isUI latches true the first time the Flash movie exists. Every UI call in this class checks
	/// UI &amp;&amp; isUI, so nothing is sent to the movie before then.
	/// </summary>
	public bool UI;
	private bool isUI;
	public int LevelId;
	public float TiempoPartida;
	
	/// <summary>
	/// Counted as active, next to the timed flags below, when a coin decides which per-power-up
	/// score tallies to raise.
	/// </summary>
	public bool UnPwrUp;
	public bool UnEscudo;
	public bool UnIman;
	public bool UnTurbo;
	public bool UnDoble;
	
	/// <summary>
	/// Score is the current run's coin count; ResetPowers adds it to TotalScore before clearing it.
	/// ScoreIman, ScoreEscudo, ScoreTurbo and ScoreDoble count the coins taken while that power-up
	/// was active.
	/// </summary>
	public int TotalScore;
	public int Score;
	public int ScoreIman;
	public int ScoreEscudo;
	public int ScoreTurbo;
	public int ScoreDoble;
	public int metros;
	public bool Escudo;
	public bool Turbo;
	public bool Iman;
	public bool Puntos2X;
	
	/// <summary>
	/// Tiempo* fields are the seconds left on a running power-up, Duracion* the full length set by
	/// CheckPwrUpLvl, Sec* the seconds the power-up has been active in this run, and No* how many
	/// times it was picked up.
	/// </summary>
	public float TiempoIman;
	public float TiempoDoble;
	public float TiempoTurbo;
	public int DuracionIman;
	public int DuracionDoble;
	public int DuracionTurbo;
	public float SecIman;
	public float SecEscudo;
	public float SecTurbo;
	public float SecDoble;
	public int NoIman;
	public int NoEscudo;
	public int NoTurbo;
	public int NoDoble;
	public int HitLados;
	public int HitArriba;
	public int HitAbajo;
	/// <summary>
	/// Upgrade level, from 1 to 3, of each power-up; CheckPwrUpLvl turns these into durations, the
	/// coin multiplier and the shield hit count, and unlock_nextLevel raises them.
	/// </summary>
	public int NvlIman;
	public int NvlEscudo;
	public int NvlTurbo;
	public int NvlPuntos2X;
	/// <summary>
	/// NoHitEscudo is how many obstacle hits a fresh shield absorbs; NumHitsEscudo is what is left
	/// on the shield now active.
	/// </summary>
	public int NoHitEscudo;
	public int NumHitsEscudo;
	/// <summary>
	/// Coins added per pickup while the double-points power-up is active: 2, 3 or 4, from
	/// NvlPuntos2X.
	/// </summary>
	public int MultiX;
	public bool CaminoCurvo;
	public XMLsettings DocXml;
	
	public string sLanguage = "Eng";
	public bool bFx = true;
	public bool bMusic = true;
	public bool bTutorial = true;
	
	public int skinCurrent;
	public bool[] skinUnlocked = new bool[5]; // 0 -> blocked, 1 -> available
	public string[] SkinNames = new string[5];
	public string[] SkinType = new string[5];
	public string[] SkinCost = new string[5];
	public string[] SkinTexture = new string[5];
	public string[] SkinNormalMap = new string[5];
	public string[] SkinFlyTexture = new string[5];
	public string[] SkinFlyNormalMap = new string[5];
	public string[] SkinFeathersTexture = new string[5];
	public string[] SkinFeathersNormalMap = new string[5];
	public bool[] SkinFly = new bool[5];
	
	public bool ShowPrize;
	public int prizeId;
	public bool ShowBgPrize;
	public int prizeBgId;
	public bool ShowEnhacer;
	public int EnhacerId;
	public bool LvlLoaded;
	public int LvlAntId;
	
	public string[] SceneName = new string[5];
	/// <summary>
	/// Per-scene progress tables, each of 6 levels. ChallengesLevel_*, QuantityLevel_* and
	/// TypeLevel_* rows each hold 3 challenges and get their rows in create_level_settings;
	/// LevelComplete_* flags which levels are open in the menu.
	/// </summary>
	public bool[][] ChallengesLevel_0 = new bool[6][];
	public bool[][] ChallengesLevel_1 = new bool[6][];
	public bool[][] ChallengesLevel_2 = new bool[6][];
	public bool[][] ChallengesLevel_3 = new bool[6][];
	public bool[][] ChallengesLevel_4 = new bool[6][];
	public int[][] QuantityLevel_0 = new int[6][];
	public int[][] QuantityLevel_1 = new int[6][];
	public int[][] QuantityLevel_2 = new int[6][];
	public int[][] QuantityLevel_3 = new int[6][];
	public int[][] QuantityLevel_4 = new int[6][];
	public string[][] TypeLevel_0 = new string[6][];
	public string[][] TypeLevel_1 = new string[6][];
	public string[][] TypeLevel_2 = new string[6][];
	public string[][] TypeLevel_3 = new string[6][];
	public string[][] TypeLevel_4 = new string[6][];
	public bool[] LevelComplete_0 = new bool[6];
	public bool[] LevelComplete_1 = new bool[6];
	public bool[] LevelComplete_2 = new bool[6];
	public bool[] LevelComplete_3 = new bool[6];
	public bool[] LevelComplete_4 = new bool[6];
	public bool[] BackgroundUnlocked = new bool[10];
	public string[] URLs = new string[10];
	
	
	/// <summary>
	/// Unity scene loaded for each level group 0 to 4 chosen in CambiarNivel.
	/// </summary>
	private string[] LevelNames = new string[] {"CavernaAlfa", "SelvaAlfa", "CieloAlfa", "Infierno", "Paraiso"};
	
	public int[] PowerupEnhacer = new int[4]; // 1 -> Escudo, 2 -> Iman, 3 -> Turbo, 4 -> Puntos2x
	
	/// <summary>
	/// The progress arrays are created before the XMLsettings component's ReadFile and CreateFile
	/// run, so their rows exist by the time those calls run. DontDestroyOnLoad keeps this object,
	/// and its progress, across the Application.LoadLevel in CambiarNivel.
	/// </summary>
	void Awake(){
		Menu = false;
		DontDestroyOnLoad(transform.gameObject);
		create_level_settings();
		DocXml = gameObject.GetComponent<XMLsettings>();
		DocXml.ReadFile();
		DocXml.CreateFile();
		LvlLoaded = false;
		LvlAntId = -1;
	}
	
	/// <summary>
	/// Starts in the menu with no level selected, and clears the run state in one call through
	/// Reset1 instead of the staged Resetear.
	/// </summary>
	void Start(){
		Menu = true;
		LevelId = -1;
		Pausa = false;
		CountReset = 40;
		Reset1();
		if(Menu){
			audio.clip = AMenu;
			audio.loop = true;
		}
		audio.volume = 1f;
		AudioListener.volume = 1f;
	}

	/// <summary>
	/// The music clip is started here whenever music is on, but during a run the !Menu branch stops
	/// it in the same frame, so it is only heard while Menu is true.
	/// </summary>
	void Update () {
		if(!bMusic)
			audio.Stop();
		if(!audio.isPlaying && bMusic)
			audio.Play();
		
		if(!Menu){
			audio.Stop();
			if(!Pausa){
				// Lateral input only records a direction; the actual move happens below through
				// MovIzquierda or MovDerecha, every frame until the lane change completes. W and S
				// each clear the other's flag, so if both are pressed in one frame the slide wins
				// because S is read after W.
				TiempoPartida += Time.deltaTime;
				if(Input.GetKeyDown(KeyCode.D)){
					if(bFx)
						AudioSource.PlayClipAtPoint(ALados, transform.position);
					Derecha = true;
					Izquierda = false;}
				if(Input.GetKeyDown(KeyCode.W)){
					AngBrinco = 0f;
					Brinco = true;
					Barrida = false;}
				if(Input.GetKeyDown(KeyCode.S)){
					ContBarrida = 1f;
					Barrida = true;
					Brinco = false;}
				if(Input.GetKeyDown(KeyCode.A)){
					if(bFx)
						AudioSource.PlayClipAtPoint(ALados, transform.position);
					Izquierda = true;
					Derecha = false;}
				if(Izquierda && Tiempochoque <= 0f)
					MovIzquierda();
				if(Derecha && Tiempochoque <= 0f)
					MovDerecha();
			}else
			if(Reset){
				Debug.Log("UPDATE CALL RESET !MENU-----------------");
				Resetear();}
		}else{
			ResetPowers();
			if(Reset){
				Debug.Log("UPDATE CALL RESET MENU-----------------");
				Resetear();}
		}
		
		// Runs once, on the first frame the Flash movie exists. The level loops call
		// change_level_gfx 30 times (5 scenes by 6 levels), and each call also sets Menu and calls
		// ResetPowers, so this step leaves the game in menu state.
		if(!isUI){
			if(UI_SFcamera.FlashMovie != null && UI_SFcamera.FlashMovie.isCreated){
				isUI = true;
				if(UI){
					Debug.Log("SETTING UI " + sLanguage + " ============");
					UI_SFcamera.FlashMovie.set_language(sLanguage);
					UI_SFcamera.FlashMovie.set_score(TotalScore);
					UI_SFcamera.FlashMovie.set_fx(bFx);
					UI_SFcamera.FlashMovie.set_music(bMusic);
					UI_SFcamera.FlashMovie.set_resolution(Screen.height, Screen.width);
					for(int j = 0; j < LevelComplete_0.Length; j++){
						change_level_gfx(0, j, LevelComplete_0[j]);
					}
					for(int j = 0; j < LevelComplete_1.Length; j++){
						change_level_gfx(1, j, LevelComplete_1[j]);
					}
					for(int j = 0; j < LevelComplete_2.Length; j++){
						change_level_gfx(2, j, LevelComplete_2[j]);
					}
					for(int j = 0; j < LevelComplete_3.Length; j++){
					    change_level_gfx(3, j, LevelComplete_3[j]);
					}
					for(int j = 0; j < LevelComplete_4.Length; j++){
					   change_level_gfx(4, j, LevelComplete_4[j]);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Forward motion is VelFrontal units per second along z and is skipped while a crash is
	/// running. The x clamp to plus or minus 4 writes back the z cached at the top of this step.
	/// </summary>
	void FixedUpdate(){
		if(!Menu){
			if(!Pausa){
				PosX = transform.position.x;
				PosY = transform.position.y;
				PosZ = transform.position.z;
				if(Tiempochoque <= 0f)
					transform.position = new Vector3(PosX, PosY, PosZ + VelFrontal * Time.deltaTime);
				if(PosX > 4)
					transform.position = new Vector3(4, PosY, PosZ);
				if(PosX < -4)
					transform.position = new Vector3(-4, PosY, PosZ);
				// The shield sphere is shown and spun while hits remain on it; once NumHitsEscudo
				// drops to 0 the sphere is left to ShieldBlink.
				if(Escudo){
					SecEscudo += Time.deltaTime;
					if(NumHitsEscudo > 0)
						Esfera.renderer.enabled = true;
					Esfera.transform.Rotate(0, 300f*Time.deltaTime, 0);
				}
				if(Puntos2X)
					Dobletear();
				if(Iman)
					Imantar();
				if(Turbo)
					Acelerar();
				if(Tiempochoque > 0)
					Chocar();
				// The cast applies to z before the division, so this is integer division: z = 10.9
				// gives 10 / 4 = 2 metres.
				metros = (int)transform.position.z/4;
			}else
			if(Reset)
				Resetear();
		}else
		if(Reset)
			Resetear();
	}
	
	/// <summary>
	/// Runs after Update and FixedUpdate so the jump height or slide pose written here is the last
	/// change to the position in the frame. When no slide is running, the collider size and box
	/// scale go back to the standing 0.8 height every frame.
	/// </summary>
	void LateUpdate(){
		if(!Menu){
			if(!Pausa){
				if(Brinco){
					Barrida = false;
					Jump();
				}
				if(Barrida)
					Deslizar();
				else{
					Polvo.enableEmission = false;
					caja.size = new Vector3(0.5f, 0.8f, 1.3f);
					Cube.transform.localScale = new Vector3(0.5f, 0.8f, 1.3f);
				}
			}else
			if(Reset)
				Resetear();
		}else
		if(Reset)
			Resetear();
	}
	

	/// <summary>
	/// Moves left at VelLateral per second, with a small forward push, until x reaches LimIzq, then
	/// snaps to the lane reached and sets the new bounds. From the centre (LimIzq = -DistCarril) it
	/// stops in the left lane; from the right lane (LimIzq = 0) it stops in the centre. The snap
	/// uses PosY and PosZ cached in FixedUpdate.
	/// </summary>
	void MovIzquierda(){
		Derecha = false;
		if(transform.position.x > LimIzq)
			transform.position += new Vector3(-VelLateral * Time.deltaTime, 0 , VelFrontal*0.1f*Time.deltaTime);
		else{
			Derecha = false;
			if(LimIzq == -DistCarril){
				LimDer = 0f;
				LimIzq = -DistCarril;
				CarrilIzq = true;
				CarrilCen = false;
				CarrilDer = false;
			    transform.position = new Vector3(-DistCarril, PosY, PosZ);
			}else
			if(LimIzq == 0f){
				LimDer = DistCarril;
				LimIzq = -DistCarril;
				CarrilCen = true;
				CarrilIzq = false;
				CarrilDer = false;
				transform.position = new Vector3(0f, PosY, PosZ);
			}
			Izquierda = false;
		}
		// As soon as x is left of centre, the right bound becomes 0, so a following right move
		// stops in the centre instead of crossing to the right lane.
		if(transform.position.x < 0)
			LimDer = 0f;
	}
	
	/// <summary>
	/// Mirror of MovIzquierda: moves right until x reaches LimDer. From the left lane (LimDer = 0)
	/// it stops in the centre; from the centre (LimDer = DistCarril) it stops in the right lane and
	/// sets LimIzq to 0.
	/// </summary>
	void MovDerecha(){
		Izquierda = false;
		if(transform.position.x < LimDer)
			transform.position += new Vector3(VelLateral * Time.deltaTime, 0 , VelFrontal*0.1f*Time.deltaTime);
		else{
			Izquierda = false;
			if(LimDer == 0f){
				 LimDer = DistCarril;
				 LimIzq = -DistCarril;
				 CarrilIzq = false;
				 CarrilCen = true;
				 CarrilDer = false;
				 transform.position = new Vector3(0f, PosY, PosZ);
			}else
			if(LimDer == DistCarril){
				 LimDer = DistCarril;
				 LimIzq = 0f;
				 CarrilIzq = false;
				 CarrilCen = false;
				 CarrilDer = true;
				 transform.position = new Vector3(DistCarril, PosY, PosZ);
			}
			Derecha = false;
		}
		if(transform.position.x > 0)
			LimIzq = 0f;
	}
	

	/// <summary>
	/// Coroutine form of a jump: lifts the collider centre by AltBrinco for 0.8 s and then lowers
	/// it back, without moving the character.
	/// </summary>
	public IEnumerator Brincar(){
		if(bFx)
			AudioSource.PlayClipAtPoint(ABrinco, transform.position);
		Barrida = false;
		caja.center = new Vector3(0f, AltBrinco+0.8f, 0.4f);
		yield return new WaitForSeconds(0.8f);
		caja.center = new Vector3(0f, 0.8f, 0.4f);
		Brinco = false;
	}
	
	/// <summary>
	/// Called from LateUpdate each frame while Brinco is set. The height follows AltBrinco *
	/// sin(AngBrinco), with the angle rising 5 rad/s, so the arc lasts about 3.14 / 5 = 0.63 s and
	/// peaks at AltBrinco near 0.31 s. The sound only plays on the first frame, when the angle is
	/// still exactly 0.
	/// </summary>
	public void Jump(){
		Barrida = false;
		if(bFx && AngBrinco == 0)
			AudioSource.PlayClipAtPoint(ABrinco, transform.position);
		if(AngBrinco >= 0 && AngBrinco < 3.14f){
			AngBrinco += 5*Time.deltaTime;
			transform.position = new Vector3(transform.position.x,
											AltBrinco * Mathf.Sin (AngBrinco),
			                                transform.position.z + VelFrontal*0.3f*Time.deltaTime);
		}else{
			transform.position = new Vector3(transform.position.x,
											0,
			                                transform.position.z + VelFrontal*0.3f*Time.deltaTime);
			AngBrinco = -1;
			Brinco = false;
		}
	}
	
	
	/// <summary>
	/// Called from LateUpdate while Barrida is set. If the character is above ground, it drops at 5
	/// units/s, so a slide started mid-jump pulls it down. The low 0.3 pose is held while
	/// ContBarrida, which starts at 1, is above 0, so about one second. The sound is tied to the
	/// value being exactly 1, which is only true on the first frame.
	/// </summary>
	public void Deslizar(){
		if(bFx && ContBarrida == 1)
			AudioSource.PlayClipAtPoint(ABarrida, transform.position);
		if(transform.position.y > 0)
			transform.position = new Vector3(transform.position.x,
			                                 transform.position.y - 5*Time.deltaTime,
			                                 transform.position.z + VelFrontal*0.3f*Time.deltaTime);
		else
			transform.position = new Vector3(transform.position.x,
			                                 0*Time.deltaTime,
			                                 transform.position.z + VelFrontal*0.3f*Time.deltaTime);
		ContBarrida -= Time.deltaTime;
		if(ContBarrida > 0){
			if(!Volador)
				Polvo.enableEmission = true;
			Cube.transform.localScale = new Vector3(0.5f, 0.3f, 1.3f);
			Cube.transform.localPosition = new Vector3(0f, 0.15f, 0.4f);
			caja.size = new Vector3(0.5f, 0.3f, 1.3f);
			caja.center = new Vector3(0f, 0.15f, 0.4f);
		}else{
			Polvo.enableEmission = false;
			Cube.transform.localScale = new Vector3(0.5f, 0.8f, 1.3f);
			Cube.transform.localPosition = new Vector3(0f, 0.8f, 0.4f);
			caja.center = new Vector3(0f, 0.8f, 0.4f);
			caja.size = new Vector3(0.5f, 0.8f, 1.3f);
			Barrida = false;
		}
	}
	
	
	/// <summary>
	/// Coroutine form of a slide: the same low collider and dust as Deslizar for a fixed 0.8 s,
	/// then the standing collider is put back.
	/// </summary>
	public IEnumerator MovBarrida(){
		if(bFx)
			AudioSource.PlayClipAtPoint(ABarrida, transform.position);
		Brinco = false;
		if(!Volador)
			Polvo.enableEmission = true;
		caja.size = new Vector3(0.5f, 0.3f, 1.3f);
		caja.center = new Vector3(0f, 0.15f, 0.4f);
		yield return new WaitForSeconds(0.8f);
		Polvo.enableEmission = false;
		caja.center = new Vector3(0f, 0.8f, 0.4f);
		caja.size = new Vector3(0.5f, 0.8f, 1.3f);
		Barrida = false;
	}
	
	
	/// <summary>
	/// Each tag is tested on its own, not as an else chain, and the Flash power-up icons are
	/// refreshed after every trigger whatever it was.
	/// </summary>
	void OnTriggerEnter(Collider Otro){
		if(Otro.collider.tag == "Coin"){ 
			if(bFx)
				AudioSource.PlayClipAtPoint(ACoin, Otro.transform.position);
			// With double points, each coin adds MultiX: at NvlPuntos2X 2 that is 3 coins per
			// pickup. ScoreDoble only grows in this branch.
			if(Puntos2X || UnDoble){
				Score += 1*MultiX;
				ScoreDoble += 1*MultiX;
				if(UnIman || Iman)
					ScoreIman += 1*MultiX;
				if(UnTurbo || Turbo)
					ScoreTurbo += 1*MultiX;
				if(UnEscudo || Escudo)
					ScoreEscudo += 1*MultiX;
			}else{
				Score ++;
				if(UnIman || Iman)
					ScoreIman ++;
				if(UnTurbo || Turbo)
					ScoreTurbo ++;
				if(UnEscudo || Escudo)
					ScoreEscudo ++;
			}
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_score(Score);
			Destroy(Otro.gameObject, 0);
		}
		if(Otro.collider.tag == "Puntos2X"){
			if(bFx)
				AudioSource.PlayClipAtPoint(ADoble, Otro.transform.position);
			// Taking a power-up that is already running only refills its timer to the full
			// duration; taking it fresh also zeroes its active-time counter. The same pattern is
			// used for Turbo and Magneto below.
			if(Puntos2X){
				TiempoDoble = DuracionDoble;
			}else{
				TiempoDoble = DuracionDoble;
				SecDoble = 0f;
			}
			Puntos2X = true;
			NoDoble ++;
			Destroy(Otro.gameObject, 0);}
		if(Otro.collider.tag == "Escudo"){
			if(bFx)
				AudioSource.PlayClipAtPoint(AEscudo, Otro.transform.position);
			if(!Escudo)
				SecEscudo = 0f;
			// A new shield pickup always restores the full hit count, even on top of an active
			// shield.
			Escudo = true;
			NumHitsEscudo = NoHitEscudo;
			NoEscudo ++;
			Esfera.renderer.enabled = true;
			Destroy(Otro.gameObject, 0);}
		if(Otro.collider.tag == "Turbo"){
			if(bFx)
				AudioSource.PlayClipAtPoint(ATurbo, Otro.transform.position);
			if(Turbo){
				TiempoTurbo = DuracionTurbo;
			}else{
				TiempoTurbo = DuracionTurbo;
				SecTurbo = 0f;
			}
			Turbo = true;
			NoTurbo ++;
			Destroy(Otro.gameObject, 0);}
		if(Otro.collider.tag == "Magneto"){
			Debug.Log("MAGNETO-----------------------------");
			if(bFx)
				AudioSource.PlayClipAtPoint(AIman, Otro.transform.position);
			if(Iman){
				TiempoIman = DuracionIman;
			}else{
				TiempoIman = DuracionIman;
				SecIman = 0f;
			}
			Iman = true;
			NoIman ++;
			Destroy(Otro.gameObject, 0);}
		if(Otro.collider.tag == "Obstaculo"){
			if(bFx)
				AudioSource.PlayClipAtPoint(AGolpe, Otro.transform.position);
			// With a shield, the hit only costs one shield charge and no crash happens; when the
			// charges run out, ShieldBlink turns the shield off after its blink.
			if(Escudo){
				if(bFx)
					AudioSource.PlayClipAtPoint(AIman, Otro.transform.position);
				NumHitsEscudo --;
				if(NumHitsEscudo < 1)
					StartCoroutine(ShieldBlink());
			}else{
				// Without a shield, the obstacle's PowerUp component decides which crash flag is
				// set; Chocar uses CrashUp to choose the drift speed. The crash lasts 1.7 s and
				// ends in a pause.
				PowerUp ObsAct = Otro.GetComponent<PowerUp>();
				if(ObsAct.tipopwr == PowerUp.TipoPwr.ObstaculoSuperior)
					CrashUp = true;
				if(ObsAct.tipopwr == PowerUp.TipoPwr.ObstaculoInferior)
					CrashDown = true;
				if(ObsAct.tipopwr == PowerUp.TipoPwr.ObstaculoLateral)
					CrashFront = true;
				if(bFx)
					AudioSource.PlayClipAtPoint(AHerido, Otro.transform.position);
				Tiempochoque = 1.7f;
				if(UI && isUI)
					UI_SFcamera.FlashMovie.set_continue();
			}
		}
		// Tutorial markers and the end marker pause the run and tell the UI which prompt to show.
		if(Otro.collider.tag == "TutoBrinco"){
			Pausa = true;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_tutorial(false, true, false);
		}
		if(Otro.collider.tag == "TutoBarrida"){
			Pausa = true;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_tutorial(false, false, true);
		}
		if(Otro.collider.tag == "TutoEsquivar"){
			Pausa = true;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_tutorial(true, false, false);
		}
		if(Otro.collider.tag == "Fin"){
			Pausa = true;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.tuto_ends();
		}
		if(UI && isUI)
			UI_SFcamera.FlashMovie.set_powerup(Turbo, Escudo, Iman, Puntos2X);
	}

	/// <summary>
	/// Counts down the double-points timer each physics step. When it runs out, the flag is cleared
	/// and the timer refilled, so the next pickup starts from the full duration.
	/// </summary>
	void Dobletear(){
		Puntos2X = true;
		TiempoDoble -= Time.deltaTime;
		SecDoble += Time.deltaTime;
		if(TiempoDoble <= 0){
			TiempoDoble = DuracionDoble;
			Puntos2X = false;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_powerup(Turbo, Escudo, Iman, Puntos2X);
		}
	}
	
	/// <summary>
	/// Runs each physics step during a crash: it cancels all movement input and drifts forward at 2
	/// units/s for a top crash or 3 otherwise. Reaching 0 pauses the run, after which Update and
	/// FixedUpdate only process a Reset.
	/// </summary>
	void Chocar(){
		Tiempochoque -= Time.deltaTime;
		Derecha = false;
		Izquierda = false;
		Brinco = false;
		Barrida = false;
		PosX = transform.position.x;
		PosY = transform.position.y;
		PosZ = transform.position.z;
		if(CrashUp)
			transform.position += new Vector3(0, 0, 2.0f*Time.deltaTime);
		else	
			transform.position += new Vector3(0, 0, 3.0f*Time.deltaTime);
		if(Tiempochoque <= 0)
			Pausa = true;
	}
	
	/// <summary>
	/// While Turbo runs, forward speed is held at 12.5; when it ends, speed returns to 10, the base
	/// value that Reset1 and Resetear also set.
	/// </summary>
	void Acelerar(){
		Turbo = true;
		VelFrontal = 12.5f;
		TiempoTurbo -= Time.deltaTime;
		SecTurbo += Time.deltaTime;
		if(TiempoTurbo <= 0){
			VelFrontal = 10;
			Turbo = false;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_powerup(Turbo, Escudo, Iman, Puntos2X);
			TiempoTurbo = DuracionTurbo;
		}
	}
	
	/// <summary>
	/// Same countdown as Dobletear; only the flag and the UI icon change here.
	/// </summary>
	void Imantar(){
		Iman = true;
		TiempoIman -= Time.deltaTime;
		SecIman += Time.deltaTime;
		if(TiempoIman <= 0){
			Iman = false;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_powerup(Turbo, Escudo, Iman, Puntos2X);
			TiempoIman = DuracionIman;
		}
	}
	
	/// <summary>
	/// Hides and shows the body, and on flying levels the wings and feathers, three times at 0.1 s
	/// steps, ending visible.
	/// </summary>
	IEnumerator XicoBlink(){
		Skin.renderer.enabled = false;
		if(Volador){
			AlasDer.renderer.enabled = false;
			AlasIzq.renderer.enabled = false;
			PlumasDer.renderer.enabled = false;
			PlumasIzq.renderer.enabled = false;
		}
 		yield return new WaitForSeconds(0.1f);
		Skin.renderer.enabled = true;
		if(Volador){
			AlasDer.renderer.enabled = true;
			AlasIzq.renderer.enabled = true;
			PlumasDer.renderer.enabled = true;
			PlumasIzq.renderer.enabled = true;
		}
		yield return new WaitForSeconds(0.1f);
		Skin.renderer.enabled = false;
		if(Volador){
			AlasDer.renderer.enabled = false;
			AlasIzq.renderer.enabled = false;
			PlumasDer.renderer.enabled = false;
			PlumasIzq.renderer.enabled = false;
		}
		yield return new WaitForSeconds(0.1f);
		Skin.renderer.enabled = true;
		if(Volador){
			AlasDer.renderer.enabled = true;
			AlasIzq.renderer.enabled = true;
			PlumasDer.renderer.enabled = true;
			PlumasIzq.renderer.enabled = true;
		}
		yield return new WaitForSeconds(0.1f);
		Skin.renderer.enabled = false;
		if(Volador){
			AlasDer.renderer.enabled = false;
			AlasIzq.renderer.enabled = false;
			PlumasDer.renderer.enabled = false;
			PlumasIzq.renderer.enabled = false;
		}
		yield return new WaitForSeconds(0.1f);
		Skin.renderer.enabled = true;
		if(Volador){
			AlasDer.renderer.enabled = true;
			AlasIzq.renderer.enabled = true;
			PlumasDer.renderer.enabled = true;
			PlumasIzq.renderer.enabled = true;
		}
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// The sphere blinks for 0.6 s before Escudo is cleared, so an obstacle hit during the blink is
	/// still taken by the shield and lowers NumHitsEscudo further.
	/// </summary>
	IEnumerator ShieldBlink(){
		Esfera.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		Esfera.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		Esfera.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		Esfera.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		Esfera.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		Esfera.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		Esfera.renderer.enabled = false;
		Escudo = false;
		if(UI && isUI)
			UI_SFcamera.FlashMovie.set_powerup(Turbo, Escudo, Iman, Puntos2X);
	}
	
	/// <summary>
	/// Spreads a reset over calls: each call lowers CountReset and runs the stage whose open range
	/// contains it. From 40, stage one runs for 39 to 31, stage two for 29 to 21, stage three for
	/// 19 to 11, stage four for 9 to 6 and the last for 4 to 1. The counts 30, 20, 10 and 5 fall
	/// between ranges and run nothing. Up to three calls per frame (Update, FixedUpdate,
	/// LateUpdate) can advance it.
	/// </summary>
	void Resetear(){
		CountReset --;
		// Stage one pauses, banks the score, reapplies power-up levels through CheckPwrUpLvl and
		// puts the character back at z = 3 in the centre.
		if(CountReset < 40 & CountReset > 30){
			Pausa = true;
			ResetPowers();
			CheckPwrUpLvl();
		    Tiempochoque = -1;
		    transform.position = new Vector3(0f, 0f, 3f);
		    PosX = transform.position.x;
		    PosY = transform.position.y;
		    PosZ = transform.position.z;
		}
		if(CountReset < 30 & CountReset > 20){
			Brinco = false;
			Barrida = false;
			CarrilCen = true;
			CarrilDer = false;
		    CarrilIzq = false;
		 	Polvo.enableEmission = false;
			VelFrontal = 10;
			LimDer = DistCarril;
			LimIzq = -DistCarril;
			Derecha = false;
			Izquierda = false;
		}
		if(CountReset < 20 & CountReset > 10){
			Score = 0;
			if(UI && isUI){
				if(Menu)
					UI_SFcamera.FlashMovie.set_score(TotalScore);
				else
					UI_SFcamera.FlashMovie.set_score(Score);
			}
			ScoreIman = 0;
			ScoreEscudo = 0;
			ScoreTurbo = 0;
			ScoreDoble = 0;
			Escudo = false;
			Turbo = false;
			Iman = false;
			Puntos2X = false;
			HitAbajo = 0;
			HitArriba = 0;
			HitLados = 0;
		    CrashUp = false;
		    CrashDown = false;
		    CrashFront = false;
		}
		if(CountReset < 10 & CountReset > 5){
			TiempoIman = DuracionIman;
			TiempoDoble = DuracionDoble;
			TiempoTurbo = DuracionTurbo;
			SecIman = 0;
			SecEscudo = 0;
			SecTurbo = 0;
			SecDoble = 0;
			NoIman = 0;
			NoEscudo = 0;
			NoTurbo = 0;
			NoDoble = 0;
			Esfera.renderer.enabled = false;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_powerup(Turbo, Escudo, Iman, Puntos2X);
		}
		// The last stage restores the standing collider and box, clears Reset, and so ends the
		// calls into Resetear.
		if(CountReset < 5 & CountReset > 0){
			ContBrinco = 0;
			ContBarrida = 0;
			caja.center = new Vector3(0f, 0.8f, 0.4f);
			caja.size = new Vector3(0.5f, 0.8f, 1.3f);
			Cube.transform.localScale = new Vector3(0.5f, 0.8f, 1.3f);
			Cube.transform.localPosition = new Vector3(0f, 0.8f, 0.4f);
			Polvo.enableEmission = false;
		    TiempoPartida = 0f;
		    AngBrinco = 0;
			caja.center = new Vector3(0f, 0.8f, 0.4f);
			caja.size = new Vector3(0.5f, 0.8f, 1.3f);
			Cube.transform.localScale = new Vector3(0.5f, 0.8f, 1.3f);
			Cube.transform.localPosition = new Vector3(0f, 0.8f, 0.4f);
			Polvo.enableEmission = false;
		    Reset = false;  
			Debug.Log("Reset = " + Reset + "=======================");
		}
	}
	
	/// <summary>
	/// Does in one call what the Resetear stages do over many, and also zeroes Tiempochoque and the
	/// shield sphere.
	/// </summary>
	public void Reset1(){
		ResetPowers();
		CheckPwrUpLvl();
		Tiempochoque = -1;
		transform.position = new Vector3(0f, 0f, 3f);
	    PosX = transform.position.x;
	    PosY = transform.position.y;
	    PosZ = transform.position.z;
		Brinco = false;
		Barrida = false;
		CarrilCen = true;
		CarrilDer = false;
	    CarrilIzq = false;
	 	Polvo.enableEmission = false;
		VelFrontal = 10;
		LimDer = DistCarril;
		LimIzq = -DistCarril;
		Score = 0;
		if(UI && isUI){
			if(Menu)
				UI_SFcamera.FlashMovie.set_score(TotalScore);
			else
				UI_SFcamera.FlashMovie.set_score(Score);
		}
		ScoreIman = 0;
		ScoreEscudo = 0;
		ScoreTurbo = 0;
		ScoreDoble = 0;
		NoIman = 0;
		NoEscudo = 0;
		NoTurbo = 0;
		NoDoble = 0;
		Escudo = false;
		Turbo = false;
		Iman = false;
		Puntos2X = false;
		TiempoIman = DuracionIman;
		TiempoDoble = DuracionDoble;
		TiempoTurbo = DuracionTurbo;
		SecIman = 0;
		SecEscudo = 0;
		SecTurbo = 0;
		SecDoble = 0;
		HitAbajo = 0;
		HitArriba = 0;
		HitLados = 0;
	    CrashUp = false;
	    CrashDown = false;
	    CrashFront = false;
	    Tiempochoque = 0f;
		Esfera.renderer.enabled = false;
	    TiempoPartida = 0f;
	    AngBrinco = 0;
		ContBrinco = 0;
		ContBarrida = 0;
		caja.center = new Vector3(0f, 0.8f, 0.4f);
		caja.size = new Vector3(0.5f, 0.8f, 1.3f);
		Cube.transform.localScale = new Vector3(0.5f, 0.8f, 1.3f);
		Cube.transform.localPosition = new Vector3(0f, 0.8f, 0.4f);
		Polvo.enableEmission = false;
	    Reset = false;  
		Debug.Log("Reset = " + Reset + "=======================");
	}
	
	/// <summary>
	/// LevelId is split into groups of six: division = level / 6, and a level up to 6 falls in
	/// group 0, 7 to 12 in group 1, and anything over 24 in group 4. Example: level 8 gives 1.33,
	/// so group 1. The group picks the scene, whether it flies, and the skin.
	/// </summary>
	public void CambiarNivel(int level){
		LevelId = level;
		int _Id = 0;
		bool recargar;
		float scenelevels = 6;
		float division = level/scenelevels;
		// Level Skin
		GameObject Esq = GameObject.Find("polySurface11");
		
		if(division <= 1)
			_Id = 0;
		else
		if(division > 1 && division <= 2)
			_Id = 1;
		else
		if(division > 2 && division <= 3)
			_Id = 2;
		else
		if(division > 3 && division <= 4)
			_Id = 3;
		else
			_Id = 4;
		
		// The scene is only loaded on the first call or when the group differs from the one loaded
		// last; a level in the same group reuses the loaded scene and only resets through Reset =
		// true.
		if(LvlAntId == -1 || LvlAntId == _Id)
			recargar = false;
		else
			recargar = true;
		Volador = SkinFly[_Id];
		CountReset = 40;
		ResetPowers();
		Reset = true;
		Debug.Log("UNITY [CambiarNivel] level " + LevelId + " | _Id = " + _Id + " | Level name " +
		          LevelNames[_Id] + " | Volador = " + Volador);
		if(recargar || !LvlLoaded){
			Debug.Log("LOAD LEVEL ==========================================================");
			Application.LoadLevel(LevelNames[_Id]);
		}
		Pausa = true;
		LvlLoaded = true;
		LvlAntId = _Id;
		// On flying levels, skins 2 and 4 are kept and any other is replaced by the group index;
		// on ground levels, skins 2 and 4 are replaced by the group index and any other is kept.
		if(Volador){
			if(skinCurrent != 2 && skinCurrent != 4)
				skinCurrent = _Id;
			GameObject Go = GameObject.Find("Eagle");
			GameObject Go1 = GameObject.Find("Eagle001");
			GameObject Go2 = GameObject.Find("Eagle_Feathers");
			GameObject Go3 = GameObject.Find("Eagle_Feathers001");
			change_texture(Go, SkinFlyTexture[skinCurrent], SkinFlyNormalMap[skinCurrent]);
			change_texture(Go1, SkinFlyTexture[skinCurrent], SkinFlyNormalMap[skinCurrent]);
			change_texture(Go2, SkinFeathersTexture[skinCurrent], SkinFeathersNormalMap[skinCurrent]);
			change_texture(Go3, SkinFeathersTexture[skinCurrent], SkinFeathersNormalMap[skinCurrent]);
		}else{
			if(skinCurrent == 2 || skinCurrent == 4)
				skinCurrent = _Id;
		}
		AlasDer.renderer.enabled = Volador;
		AlasIzq.renderer.enabled = Volador;
		PlumasDer.renderer.enabled = Volador;
		PlumasIzq.renderer.enabled = Volador;
		VientoAlasDer.enableEmission = false;
		VientoAlasIzq.enableEmission = false;
		change_texture(Esq, SkinTexture[skinCurrent], SkinNormalMap[skinCurrent]);
		// Levels are numbered from 1 inside a group: level 8 gives 8 - 1 - 6 = 1, the second level
		// of group 1. Level 0 skips the check.
		if(LevelId != 0)
			check_level_state(_Id, LevelId - 1 - _Id*(int)scenelevels);
	}
	
	/// <summary>
	/// Loads both textures from Resources/Textures and puts them on the renderer's material, and on
	/// the second material when there are exactly two.
	/// </summary>
	public void change_texture(GameObject Go, string DifuseMap, string NormalMap){
		Texture Tex = Resources.Load("Textures/" + DifuseMap) as Texture;
		Go.renderer.material.SetTexture("_MainTex", Tex);
		Texture TexN = Resources.Load("Textures/" + NormalMap) as Texture;
		Go.renderer.material.SetTexture("_BumpMap", TexN);
		Debug.Log("Materials length = " + Go.renderer.materials.Length);
		if(Go.renderer.materials.Length == 2){
			Go.renderer.materials[1].SetTexture("_MainTex", Tex);
			Go.renderer.materials[1].SetTexture("_BumpMap", TexN);
		}
	}
	
	public void show_wings(bool bShown){
		GameObject AlaI = GameObject.Find("ala_i");
		GameObject AlaD = GameObject.Find("ala_d");
		GameObject PlumaI = GameObject.Find("plumas_i");
		GameObject PlumaD = GameObject.Find("plumas_d");
		
		AlaI.renderer.enabled = bShown;
		AlaD.renderer.enabled = bShown;
		PlumaI.renderer.enabled = bShown;
		PlumaD.renderer.enabled = bShown;
	}
	
	public void switch_camera(bool Main){
		// Cameras Switch
		Camera cam_a = GameObject.Find("Main Camera").GetComponent<Camera>();
		Camera cam_b = GameObject.Find("Camera_skins").GetComponent<Camera>();
		cam_a.enabled = Main;
		cam_b.enabled = !Main;
	}
	
	/// <summary>
	/// Only a challenge that is not yet done is written, so a second report of the same challenge
	/// does nothing. After the write, the next level is unlocked if challenges 0, 1 and 2 are all
	/// done, and progress is saved. A scene outside 0 to 4 leaves chLevel with null rows, so
	/// indexing it throws.
	/// </summary>
	public void set_challenge_state(int scene, int Lv, int ch, bool state){
		bool[][] chLevel = new bool[ChallengesLevel_0.Length][];
		switch(scene){
		case 0:
			chLevel = ChallengesLevel_0;
			break;
		case 1:
			chLevel = ChallengesLevel_1;
			break;
		case 2:
			chLevel = ChallengesLevel_2;
			break;
		case 3:
			chLevel = ChallengesLevel_3;
			break;
		case 4:
			chLevel = ChallengesLevel_4;
			break;
		}
		if(!chLevel[Lv][ch]){
			Debug.Log("ENTER TO SAVE ??????????????????????");
			chLevel[Lv][ch] = state;
			if(UI && isUI)
				UI_SFcamera.FlashMovie.set_challenge_done(ch);
			unlock_nextLevel(scene, Lv,
			                 chLevel[Lv][0] && chLevel[Lv][1] && chLevel[Lv][2]);
			DocXml.CreateFile();
		}
	}
	
	/// <summary>
	/// If all three challenges of the level being entered are already done, they are cleared and
	/// saved, so replaying it starts them from scratch.
	/// </summary>
	void check_level_state(int scene, int Lv){
		Debug.Log("[check_level_state] scene " + scene + " | Lv " + Lv);
		bool A = get_challenge_state(scene, Lv, 0);
		bool B = get_challenge_state(scene, Lv, 1);
		bool C = get_challenge_state(scene, Lv, 2);
		if(A && B && C){
			Debug.Log("!!!!!!!!!!!!! Level already done --------------- | scene = " + scene + " | Level = " + Lv);
			bool[][] chLevel = new bool[ChallengesLevel_0.Length][];
			switch(scene){
			case 0:
				chLevel = ChallengesLevel_0;
				break;
			case 1:
				chLevel = ChallengesLevel_1;
				break;
			case 2:
				chLevel = ChallengesLevel_2;
				break;
			case 3:
				chLevel = ChallengesLevel_3;
				break;
			case 4:
				chLevel = ChallengesLevel_4;
				break;
			}
			chLevel[Lv][0] = false;
			chLevel[Lv][1] = false;
			chLevel[Lv][2] = false;
			Debug.Log("[check_level_state] CreateFile");
			DocXml.CreateFile();
			Debug.Log("[check_level_state] ends CreateFile");
		}
	}
	
	/// <summary>
	/// Runs only when the level's three challenges are complete. It grants that level's reward,
	/// then works out the following level and opens it by setting its LevelComplete_* flag.
	/// </summary>
	void unlock_nextLevel(int scene, int Lv, bool state){
		// Indica el estado del nivel pasado
		if(state){
			Debug.Log("[unlock_nextLevel] Scene " + scene + " | Level " + Lv + " | Skin = " + skinUnlocked[scene]);
			bool[] LvlState = new bool[LevelComplete_0.Length];
			int _Id = scene;
			int _Lv = Lv;
			// The sixth level (index 5) moves to level 0 of the next group and unlocks that
			// group's skin the first time. From group 4 this makes _Id 5, which the scene check
			// below treats as the end of the game.
			if(_Lv >= 5){
				_Id ++;
				_Lv = 0;
				if(_Id < skinUnlocked.Length && !skinUnlocked[_Id]){
					skinUnlocked[_Id] = true;
					ShowPrize = true;
					prizeId = _Id;
					Debug.Log("SKIN UNLOCK!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				}
			}else{
				if(_Lv == 0 || _Lv == 2 || _Lv == 4){
					if(_Id <= 2){
						// Levels 0, 2 and 4 of groups 0 to 2 unlock backgrounds 1 to 9: group 1
						// level 2 gives (6 + 2) / 2 + 1 = 5. Background 0 is never set here.
						int _Bg = ((6*_Id)+_Lv)/2+1;
						if(_Bg < BackgroundUnlocked.Length && !BackgroundUnlocked[_Bg]){
							Debug.Log("BACKGROUND UNLOCK " + _Bg + " !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
							BackgroundUnlocked[_Bg] = true;
							ShowBgPrize = true;
							prizeBgId = _Bg;
						}
					}
				}else
				if(_Lv == 1 || _Lv == 3){
					// Levels 1 and 3 raise a power-up level. EnhacerId indexes PowerupEnhacer as 0
					// Escudo, 1 Iman, 2 Turbo, 3 Puntos2X. The new levels take effect at the next
					// CheckPwrUpLvl, which runs in Reset1 and Resetear.
					switch(_Id){
					case 0:
						if(_Lv == 1){
							NvlEscudo = 2;
							EnhacerId = 0;
							PowerupEnhacer[EnhacerId] = NvlEscudo;
						}else{
							NvlIman = 2;
							EnhacerId = 1;
							PowerupEnhacer[EnhacerId] = NvlIman;
						}
						ShowEnhacer = true;
							break;
					case 1:
						if(_Lv == 3){
							NvlTurbo = 2;
							EnhacerId = 2;
							PowerupEnhacer[EnhacerId] = NvlTurbo;
						ShowEnhacer = true;
						}
							break;
					case 2:
						if(_Lv == 1){
							NvlPuntos2X = 2;
							EnhacerId = 3;
							PowerupEnhacer[EnhacerId] = NvlPuntos2X;
						}else{
							NvlEscudo = 3;
							EnhacerId = 0;
							PowerupEnhacer[EnhacerId] = NvlEscudo;
						}
						ShowEnhacer = true;
						break;
					case 3:
						if(_Lv == 3){
							NvlIman = 3;
							EnhacerId = 1;
							PowerupEnhacer[EnhacerId] = NvlIman;
							ShowEnhacer = true;
						}
						break;
					case 4:
						if(_Lv == 1){
							NvlTurbo = 3;
							EnhacerId = 2;
						    PowerupEnhacer[EnhacerId] = NvlTurbo;
						}else{
							NvlPuntos2X = 3;
							EnhacerId = 3;
						 	PowerupEnhacer[EnhacerId] = NvlPuntos2X;
						}
					    ShowEnhacer = true;
					    break;
					}
					Debug.Log("ENHECER POWERUP");
				}
				// The next level within the same group; the sixth-level branch above already set
				// _Lv to 0 for the new group.
				_Lv ++;
			}

			if(_Id < SceneName.Length){
				switch(_Id){
				case 0:
					LvlState = LevelComplete_0;
					break;
				case 1:
					LvlState = LevelComplete_1;
					break;
				case 2:
					LvlState = LevelComplete_2;
					break;
				case 3:
					LvlState = LevelComplete_3;
					break;
				case 4:
					LvlState = LevelComplete_4;
					break;
				}
				// The flag is written at the next level's index while the UI is told the level
				// just finished.
				LvlState[_Lv] = state;
				Menu = true;
				ResetPowers();
				if(UI && isUI)
					UI_SFcamera.FlashMovie.level_done(scene, Lv);
			}else{
				Debug.Log("GAME COMPLETED!!!!!!!!!!!!!!!!!!!!!!!!!!");
				Pausa = true;
				if(UI && isUI)
					UI_SFcamera.FlashMovie.game_ends();
			}
		}
	}
	
	/// <summary>
	/// Only a true state is written; a false state, or a scene outside 0 to 4 that leaves the local
	/// array in place, changes no field.
	/// </summary>
	public void set_level_state(int scene, int Lv, bool state){
		if(state){
			bool[] LvlState = new bool[LevelComplete_0.Length];
			switch(scene){
			case 0:
				LvlState = LevelComplete_0;
				break;
			case 1:
				LvlState = LevelComplete_1;
				break;
			case 2:
				LvlState = LevelComplete_2;
				break;
			case 3:
				LvlState = LevelComplete_3;
				break;
			case 4:
				LvlState = LevelComplete_4;
				break;
			}
			LvlState[Lv] = state;
		}
	}
	
	/// <summary>
	/// Besides updating the UI, each call switches to menu mode and banks the run's score through
	/// ResetPowers.
	/// </summary>
	public void change_level_gfx(int scene, int level, bool state){
		Debug.Log("change_level_gfx " + scene + "-" + level + "-" + state);
		Menu = true;
		ResetPowers();
		if(UI && isUI)
			UI_SFcamera.FlashMovie.set_level_unlocked(scene, level, state);
	}
	
	/// <summary>
	/// A scene outside 0 to 4 returns false; the quantity and type getters below likewise return 0
	/// and an empty string. Lv must be 0 to 5 and ch 0 to 2, or the row index throws.
	/// </summary>
	public bool get_challenge_state(int scene, int Lv, int ch){
		bool state = false;
		switch(scene){
		case 0:
			state = ChallengesLevel_0[Lv][ch];
			break;
		case 1:
			state = ChallengesLevel_1[Lv][ch];
			break;
		case 2:
			state = ChallengesLevel_2[Lv][ch];
			break;
		case 3:
			state = ChallengesLevel_3[Lv][ch];
			break;
		case 4:
			state = ChallengesLevel_4[Lv][ch];
			break;
		}
		return state;
	}
	
	public int get_challenge_quantity(int scene, int Lv, int ch){
		int quantity = 0;
		switch(scene){
		case 0:
			quantity = QuantityLevel_0[Lv][ch];
			break;
		case 1:
			quantity = QuantityLevel_1[Lv][ch];
			break;
		case 2:
			quantity = QuantityLevel_2[Lv][ch];
			break;
		case 3:
			quantity = QuantityLevel_3[Lv][ch];
			break;
		case 4:
			quantity = QuantityLevel_4[Lv][ch];
			break;
		}
		return quantity;
	}
	
	public string get_challenge_type(int scene, int Lv, int ch){
		Debug.Log("get_challenge_type | scene " + scene + " | Lv " + Lv + " | ch " + ch);
		string type = string.Empty;
		switch(scene){
		case 0:
			type = TypeLevel_0[Lv][ch];
			break;
		case 1:
			type = TypeLevel_1[Lv][ch];
			break;
		case 2:
			type = TypeLevel_2[Lv][ch];
			break;
		case 3:
			type = TypeLevel_3[Lv][ch];
			break;
		case 4:
			type = TypeLevel_4[Lv][ch];
			break;
		}
		return type;
	}
	
	public string get_scene_name(int Id){
		return SceneName[Id];
	}
	
	/// <summary>
	/// Score is added to TotalScore before it is cleared, so repeated calls, as from Update on
	/// every menu frame, add it only once. The timers are zeroed here; CheckPwrUpLvl and Reset1 are
	/// what set durations.
	/// </summary>
	public void ResetPowers(){
		TiempoPartida = 0f;
		TotalScore += Score;
		Escudo = false;
		Turbo = false;
		Iman = false;
		Puntos2X = false;
		Score = 0;
		ScoreIman = 0;
		ScoreEscudo = 0;
		ScoreTurbo = 0;
		ScoreDoble = 0;
		metros = 0;
		TiempoIman = 0f; 
		TiempoDoble = 0f;
		TiempoTurbo = 0f;
		SecIman = 0f;
		SecEscudo = 0f;
		SecTurbo = 0f;
		SecDoble = 0f;
		NoIman = 0;
		NoEscudo = 0;
		NoTurbo = 0;
		NoDoble = 0;
		HitLados = 0;
		HitArriba = 0;
		HitAbajo = 0;
	}
	
	/// <summary>
	/// The loop bound is the 6 rows of ChallengesLevel_0, which also matches the length of every
	/// LevelComplete_* array. Only skin 0 starts unlocked.
	/// </summary>
	public void create_level_settings(){
		for(int row = 0; row < ChallengesLevel_0.Length; row++){
			LevelComplete_0[row] = false;
			LevelComplete_1[row] = false;
			LevelComplete_2[row] = false;
			LevelComplete_3[row] = false;
			LevelComplete_4[row] = false;
		    ChallengesLevel_0[row] = new bool[3];
			QuantityLevel_0[row] = new int[3];
			TypeLevel_0[row] = new string[]{string.Empty, string.Empty, string.Empty};
			ChallengesLevel_1[row] = new bool[3];
			ChallengesLevel_2[row] = new bool[3];
			QuantityLevel_1[row] = new int[3];
			QuantityLevel_2[row] = new int[3];
			TypeLevel_1[row] = new string[]{string.Empty, string.Empty, string.Empty};
			TypeLevel_2[row] = new string[]{string.Empty, string.Empty, string.Empty};
			ChallengesLevel_3[row] = new bool[3];
			QuantityLevel_3[row] = new int[3];
			TypeLevel_3[row] = new string[]{string.Empty, string.Empty, string.Empty};
			ChallengesLevel_4[row] = new bool[3];
			QuantityLevel_4[row] = new int[3];
			TypeLevel_4[row] = new string[]{string.Empty, string.Empty, string.Empty};
		}
		skinUnlocked = new bool[]{true, false, false, false, false};
		BackgroundUnlocked = new bool[10];
		// 1 -> Escudo, 2 -> Iman, 3 -> Turbo, 4 -> Puntos2x
		PowerupEnhacer = new int[]{1, 1, 1, 1};
	}
	/// <summary>
	/// Upgrade levels 1 to 3 give durations of 15, 20 or 25 s, a coin multiplier of 2, 3 or 4 and 1
	/// to 3 shield hits. Any other level, such as an unset 0, gets the level 1 values.
	/// </summary>
	public void CheckPwrUpLvl(){
		switch(NvlIman){
		case 1:
			DuracionIman = 15;
			break;
		case 2:
			DuracionIman = 20;
			break;
		case 3:
			DuracionIman = 25;
			break;
		default:
			DuracionIman = 15;
			break;
		}
		switch(NvlTurbo){
		case 1:
			DuracionTurbo = 15;
			break;
		case 2:
			DuracionTurbo = 20;
			break;
		case 3:
			DuracionTurbo = 25;
			break;
		default:
			DuracionTurbo = 15;
			break;
		}
		switch(NvlPuntos2X){
		case 1:
			DuracionDoble = 15;
			MultiX = 2;
			break;
		case 2:
			DuracionDoble = 20;
			MultiX = 3;
			break;
		case 3:
			DuracionDoble = 25;
			MultiX = 4;
			break;
		default:
			DuracionDoble = 15;
			MultiX = 2;
			break;
		}
		switch(NvlEscudo){
		case 1:
			NoHitEscudo = 1;
			break;
		case 2:
			NoHitEscudo = 2;
			break;
		case 3:
			NoHitEscudo = 3;
			break;
		default:
			NoHitEscudo = 1;
			break;
		}
	}
	
	public void ChecaPiel(){
		
	}
	
	/// <summary>
	/// Switching skin saves progress right away through CreateFile; CambiarNivel may replace the
	/// choice when the level group does not match it.
	/// </summary>
	public void Assign_skin(int _id){
		skinCurrent = _id;
		DocXml.CreateFile();
	}
}
