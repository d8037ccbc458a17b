/*
 * Saves and loads a player's progress and options as an XML file in Unity's persistent data
 * folder, moving values between that file and the PlayerA component on the scene object named
 * "Xico". ReadFile deserializes a PlayerSettings object and copies the score, sound options,
 * language, per-scene level and challenge state, skins, backgrounds and enhancer levels into PA's
 * arrays, raising some Nvl fields when particular levels are finished. CreateFile goes the other
 * way: it deletes the file, builds a new PlayerSettings from PA's flags plus fixed challenge, skin
 * and background definitions, writes it, then calls ReadFile so PA is reloaded from what was
 * written. When a file lacks the fourth and fifth scenes or skins, ReadFile sets needsBeSaved and
 * rewrites the file through CreateFile. Both public entry points run set_data first, directly or
 * through DeleteFile, so the path and PA are resolved before use.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Unity component that holds no game state of its own beyond needsBeSaved; all loaded values live
/// on the PlayerA component it finds, and the file on disk is the only copy that survives between
/// runs.
/// </summary>
public class XMLsettings : MonoBehaviour {
	
	/// <summary>
	/// These three path fields are static, so every instance of this component shares them;
	/// set_data recomputes all three on each ReadFile and DeleteFile call.
	/// </summary>
	static string FileLocation;
	static string FileName;
	static string FilePath;	
	/// <summary>
	/// Static, so it is shared by all instances; CreateFile replaces it with a fresh object on
	/// every save, and ReadFile never assigns it.
	/// </summary>
	static PlayerSettings XMLobject;
	
	/// <summary>
	/// Resolved by set_data on every read or delete, not cached from a Unity start-up message, so
	/// CreateFile depends on DeleteFile having run set_data before it reads PA.
	/// </summary>
	private PlayerA PA;
	/// <summary>
	/// Set by ReadFile when the file lacks the data for scenes 3 and 4 or skins 3 and 4; it is
	/// cleared again just before the rewrite that fills them in.
	/// </summary>
	private bool needsBeSaved;
	
	/// <summary>
	/// Recomputes the file path and finds PA each time it is called. GameObject.Find returns null
	/// when no active object has that name, and GetComponent called on that null reference throws,
	/// so a "Xico" object must exist in the scene first.
	/// </summary>
	void set_data () {
		
		// Unity's per-application writable folder, so the file stays across runs of the game.
		FileLocation = Application.persistentDataPath;
		FileName = "PlayerSettings.xml";
		FilePath = Path.Combine(FileLocation , FileName);
		
		PA = GameObject.Find("Xico").GetComponent<PlayerA>();
		Debug.Log("set_dataL -------------------------------");
	}

	//LEER XML -----------------------------
	public void ReadFile(){
		
		Debug.Log("READING XML -------------------------------");
		
		// Must come first: FilePath and PA are both used below and are only set here.
		set_data();
		
		// With no file on disk the method does nothing: PA keeps whatever values it already had
		// and no file is created here.
		if(File.Exists(FilePath))
       	{
			// Serializer for the whole PlayerSettings tree; the same type is used by CreateFile,
			// so both sides agree on the element layout.
			XmlSerializer serializer = new XmlSerializer(typeof(PlayerSettings));
			// FileMode.Open requires the file to exist, which the check above ensures; the stream
			// stays open until the Close call near the end of this branch, so CreateFile is only
			// called after that.
			var stream = new FileStream(FilePath, FileMode.Open);
			Debug.Log("XML FileStream -------------------------------");
			// Reading fills this local, so it never changes the static XMLobject that CreateFile
			// last built.
			PlayerSettings loadedSettings = serializer.Deserialize(stream) as PlayerSettings;
			Debug.Log("SCORE = "+loadedSettings.score);
			// Overwrites PA's total score with the stored one; no merging with the in-memory score
			// takes place.
			PA.TotalScore = loadedSettings.score;
			// An empty or missing skin element leaves PA.skinCurrent as it was instead of being
			// parsed.
			if(!string.IsNullOrEmpty(loadedSettings.skin))
			{
				
				// XmlConvert.ToInt32 parses with invariant rules and throws FormatException on
				// text that is not an integer. CreateFile writes this element from
				// PA.skinCurrent.ToString(), so a value written as "2" reads back as 2.
				PA.skinCurrent = XmlConvert.ToInt32( loadedSettings.skin );
				
			}
			// Only the exact value 1 counts as on; 0, 2 or any other number all give false.
			// get_active writes 1 or 0, so a round trip keeps the setting.
			PA.bMusic = (loadedSettings.music == 1);
			PA.bFx = (loadedSettings.soundfx == 1);
			PA.sLanguage = loadedSettings.language;
			
			// The scenes are read by fixed position: 0, 1 and 2 must always exist, and 3 and 4 are
			// read only when the array is longer than three.
			var scenes = loadedSettings.Scenes;
			
			
			// Scene 0 must be present and must have at least four levels, because Levels[1] and
			// Levels[3] are read below; otherwise an IndexOutOfRangeException ends the load part
			// way.
			Scene S1 = scenes[0];
			Debug.Log("SCENE 0 "+S1.name);
			PA.SceneName[0] = S1.name;
			// The loop keeps no counter; the level's position is recovered with Array.IndexOf on
			// every write, so level k in the file fills slot k of PA's arrays.
			foreach(Level l in S1.Levels)
			{
				
				// PA.LevelComplete_0 must have at least as many slots as the file has levels for
				// scene 0; CreateFile writes six.
				PA.LevelComplete_0[System.Array.IndexOf(S1.Levels,l)] = (l.finished == 1);
				foreach(Challenge ch in l.Challenges)
				{
					
					// Jagged arrays indexed [level][challenge]; each inner array must hold as many
					// entries as the level has challenges, three in files written by CreateFile.
					PA.ChallengesLevel_0[ System.Array.IndexOf(S1.Levels, l) ][ System.Array.IndexOf(l.Challenges,ch) ] = (ch.done == 1);
					// Quantity and type come from the file here, but CreateFile writes its own
					// fixed quantities and types, so any rewrite replaces these with the built-in
					// values.
					PA.QuantityLevel_0[System.Array.IndexOf(S1.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.quantity;
					PA.TypeLevel_0[System.Array.IndexOf(S1.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.type;
					
				}
				
	
			}
			

			
			
			// The Nvl fields are only raised here, never lowered: if the level is not finished the
			// field keeps its earlier value. Example: level 1 of scene 0 finished sets NvlEscudo
			// to 2.
			if(S1.Levels[1].finished == 1){
				PA.NvlEscudo = 2;
			}
			// Level 3 of scene 0 controls NvlIman; scene 3 can later raise it to 3.
			if(S1.Levels[3].finished == 1){
				PA.NvlIman = 2;
			}
			
			

			
			// Scene 1 follows the same pattern as scene 0 and must also exist with at least four
			// levels.
			Scene S2 = scenes[1];
			Debug.Log("SCENE 1 "+S2.name);
			PA.SceneName[1] = S2.name;
			foreach(Level l in S2.Levels)
			{
				PA.LevelComplete_1[System.Array.IndexOf(S2.Levels,l)] = (l.finished == 1);
				
				foreach(Challenge ch in l.Challenges)
				{
					
					PA.ChallengesLevel_1[System.Array.IndexOf(S2.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = (ch.done == 1);
					PA.QuantityLevel_1[System.Array.IndexOf(S2.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.quantity;
					PA.TypeLevel_1[System.Array.IndexOf(S2.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.type;
					
				}
				
			}
			
			// Only level 3 of scene 1 affects an Nvl field; NvlTurbo can be raised further to 3 by
			// scene 4.
			if(S2.Levels[3].finished == 1){
				PA.NvlTurbo = 2;
			}
			
			
			
			
			
			
			// Scene 2 is the last scene that every file must contain.
			Scene S3 = scenes[2];
			Debug.Log("SCENE 2 "+S3.name);
			PA.SceneName[2] = S3.name;
			foreach(Level l in S3.Levels)
			{
				PA.LevelComplete_2[System.Array.IndexOf(S3.Levels,l)] = (l.finished == 1);
				foreach(Challenge ch in l.Challenges)
				{
					
					PA.ChallengesLevel_2[System.Array.IndexOf(S3.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = (ch.done == 1);
					PA.QuantityLevel_2[System.Array.IndexOf(S3.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.quantity;
					PA.TypeLevel_2[System.Array.IndexOf(S3.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.type;
					
				}
			}
			// NvlPuntos2X reaches 2 here; scene 4 level 3 can later set it to 3.
			if(S3.Levels[1].finished == 1){
				PA.NvlPuntos2X = 2;
			}
			// Runs after the scene 0 check, so when both levels are finished NvlEscudo ends at 3,
			// the later value. If only scene 0's level 1 is finished it stays at 2.
			if(S3.Levels[3].finished == 1){
				PA.NvlEscudo = 3;
			}
			

			
			
			//CARGAR DATA PARA ESCENAS 3 Y 4 SI EXISTE EN XML ----------------------
			
			if(scenes.Length>3){
				
				Debug.Log("NEW LEVELS LOADED");
				
				Scene S4 = scenes[3];
				Debug.Log("SCENE 3 "+S4.name);
				PA.SceneName[3] = S4.name;
				
				// The null test wraps only the level loop; the Levels[1] read after the loop still
				// expects the array to be present.
				if(S4.Levels != null)
				{
					Debug.Log("SETTING LEVEL 3");
					// Same per-level copy as the first three scenes, with extra logging of each
					// level's finished state.
					foreach(Level l in S4.Levels)
					{
						Debug.Log("LEVEL "+S4.name+" XML is Finished "+System.Array.IndexOf(S4.Levels,l)+" "+(l.finished == 1));
						
						PA.LevelComplete_3[System.Array.IndexOf(S4.Levels,l)] = (l.finished == 1);	
						Debug.Log("LEVEL "+S4.name+" Complete "+System.Array.IndexOf(S4.Levels,l)+" "+PA.LevelComplete_3[System.Array.IndexOf(S4.Levels,l)] );
						
						foreach(Challenge ch in l.Challenges)
						{
							
							PA.ChallengesLevel_3[System.Array.IndexOf(S4.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = (ch.done == 1);
							PA.QuantityLevel_3[System.Array.IndexOf(S4.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.quantity;
							PA.TypeLevel_3[System.Array.IndexOf(S4.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.type;
							Debug.Log("ch3 "+System.Array.IndexOf(l.Challenges,ch)+ch.type+" = "+ PA.ChallengesLevel_1[System.Array.IndexOf(S4.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] );
						}
					}
				}
				
				// Level 1 of scene 3 raises NvlIman to 3, overriding the 2 set from scene 0.
				if(S4.Levels[1].finished == 1){
					PA.NvlIman = 3;
				}
				
				
				
				
				// Fifth scene; required whenever the branch above is taken.
				Scene S5 = scenes[4];
				
				Debug.Log("SCENE 4 "+S5.name);
				PA.SceneName[4] = S5.name;
				if(S5.Levels != null)
				{
					foreach(Level l in S5.Levels)
					{
						
						PA.LevelComplete_4[System.Array.IndexOf(S5.Levels,l)] = (l.finished == 1);
						foreach(Challenge ch in l.Challenges)
						{
							
							PA.ChallengesLevel_4[System.Array.IndexOf(S5.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = (ch.done == 1);
							PA.QuantityLevel_4[System.Array.IndexOf(S5.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.quantity;
							PA.TypeLevel_4[System.Array.IndexOf(S5.Levels,l)][System.Array.IndexOf(l.Challenges,ch)] = ch.type;
							
						}
					}
				}
				
				
				
				// Scene 4 holds the last step for two fields: level 1 gives NvlTurbo 3 and level 3
				// gives NvlPuntos2X 3.
				if(S5.Levels[1].finished == 1){
					PA.NvlTurbo = 3;
				}
				if(S5.Levels[3].finished == 1){
					PA.NvlPuntos2X = 3;
				}	
				
			}
			else
			{
				// A file with only three scenes is treated as an older layout; the rewrite below
				// writes all five, taking scenes 3 and 4 from PA's current values.
				needsBeSaved = true;
			}
			
			//CLAVERAS---------------
			var Skins = loadedSettings.Skins;
			Skin Skin0 = Skins[0];
			// skinUnlocked holds the stored unlocked flag as it is, with 1 meaning true. CreateFile
			// writes the same value back, so the flag keeps its meaning across a save and a
			// reload.
			PA.skinUnlocked[0] = (Skin0.unlocked == 1);
			
			Skin Skin1 = Skins[1];
			PA.skinUnlocked[1] = (Skin1.unlocked == 1);
			
			Skin Skin2 = Skins[2];
			PA.skinUnlocked[2] = (Skin2.unlocked == 1);
			
			// Names, types, costs and textures come from the file; CreateFile writes its own fixed
			// values for all of them, keyed only on the unlocked flags from PA.
			PA.SkinNames[0] = Skin0.name;
			PA.SkinNames[1] = Skin1.name;
			PA.SkinNames[2] = Skin2.name;
			
			PA.SkinType[0] = Skin0.type;
			PA.SkinType[1] = Skin1.type;
			PA.SkinType[2] = Skin2.type;
			
			PA.SkinCost[0] = Skin0.cost;
			PA.SkinCost[1] = Skin1.cost;
			PA.SkinCost[2] = Skin2.cost;
			
			PA.SkinTexture[0] = Skin0.texture;
			PA.SkinTexture[1] = Skin1.texture;
			PA.SkinTexture[2] = Skin2.texture;
			
			PA.SkinNormalMap[0] = Skin0.normalmap;
			PA.SkinNormalMap[1] = Skin1.normalmap;
			PA.SkinNormalMap[2] = Skin2.normalmap;
			
			// As with other flags, only 1 means the skin can fly.
			PA.SkinFly[0] = (Skin0.fly == 1);
			PA.SkinFly[1] = (Skin1.fly == 1);
			PA.SkinFly[2] = (Skin2.fly == 1);
			
			// The wing and feather fields for skins 0 to 2 are copied only when the first skin has
			// a wingTexture value. CreateFile writes string.Empty rather than null for skins
			// without wings, so this branch is skipped only when that value is missing.
			if(Skin0.wingTexture != null){
				PA.SkinFlyTexture[0] = Skin0.wingTexture;
				PA.SkinFlyTexture[1] = Skin1.wingTexture;
				PA.SkinFlyTexture[2] = Skin2.wingTexture;
				PA.SkinFlyNormalMap[0] = Skin0.wingNormalmap;
				PA.SkinFlyNormalMap[1] = Skin1.wingNormalmap;
				PA.SkinFlyNormalMap[2] = Skin2.wingNormalmap;
				
				PA.SkinFeathersTexture[0] = Skin0.featherTexture;
				PA.SkinFeathersTexture[1] = Skin1.featherTexture;
				PA.SkinFeathersTexture[2] = Skin2.featherTexture;
				PA.SkinFeathersNormalMap[0] = Skin0.featherNormalmap;
				PA.SkinFeathersNormalMap[1] = Skin1.featherNormalmap;
				PA.SkinFeathersNormalMap[2] = Skin2.featherNormalmap;
			}
			
			
			// Skins 3 and 4 are read together, so a file with exactly four skins fails at
			// Skins[4].
			if(Skins.Length > 3){
				Debug.Log("SKIN LENGTH IS GREATER THAN 3 | IS "+Skins.Length);
				Skin Skin3 = Skins[3];
				PA.skinUnlocked[3] = (Skin3.unlocked == 1);
				
				Skin Skin4 = Skins[4];
				PA.skinUnlocked[4] = (Skin4.unlocked == 1);
				
				
				PA.SkinNames[3] = Skin3.name;
				PA.SkinNames[4] = Skin4.name;
				
				PA.SkinType[3] = Skin3.type;
				PA.SkinType[4] = Skin4.type;
				
				PA.SkinCost[3] = Skin3.cost;
				PA.SkinCost[4] = Skin4.cost;
				
				PA.SkinTexture[3] = Skin3.texture;
				PA.SkinTexture[4] = Skin4.texture;
				
				PA.SkinNormalMap[3] = Skin3.normalmap;
				PA.SkinNormalMap[4] = Skin4.normalmap;
				
				PA.SkinFly[3] = (Skin3.fly == 1);
				PA.SkinFly[4] = (Skin4.fly == 1);
				
				// Unlike skins 0 to 2, skins 3 and 4 copy their wing and feather fields with no
				// null check.
				PA.SkinFlyTexture[3] = Skin3.wingTexture;
				PA.SkinFlyTexture[4] = Skin4.wingTexture;
				
				PA.SkinFlyNormalMap[3] = Skin3.wingNormalmap;		
				PA.SkinFlyNormalMap[4] = Skin4.wingNormalmap;
				
				PA.SkinFeathersTexture[3] = Skin3.featherTexture;
				PA.SkinFeathersTexture[4] = Skin4.featherTexture;
				
				PA.SkinFeathersNormalMap[3] = Skin3.featherNormalmap;
				PA.SkinFeathersNormalMap[4] = Skin4.featherNormalmap;					
				
				
			}else
			{
				// Missing skins 3 and 4 also trigger the rewrite; the new file takes their
				// unlocked flags from PA.skinUnlocked[3] and [4].
				needsBeSaved = true;
			}	
			
			//BACKGROUNDS
			var Backgrounds = loadedSettings.Backgrounds;
			
			Background Background0 = Backgrounds[0];
			// Only 1 unlocks; CreateFile always stores background 0 as 1, so after any rewrite it
			// is unlocked.
			PA.BackgroundUnlocked[0] = (Background0.unlocked == 1);
			// The url string from the file is stored in PA.URLs at the same index.
			PA.URLs[0] = Background0.url;
			Background Background1 = Backgrounds[1];
			PA.BackgroundUnlocked[1] = (Background1.unlocked == 1);
			PA.URLs[1] = Background1.url;
			Background Background2 = Backgrounds[2];
			PA.BackgroundUnlocked[2] = (Background2.unlocked == 1);
			PA.URLs[2] = Background2.url;
			Background Background3 = Backgrounds[3];
			PA.BackgroundUnlocked[3] = (Background3.unlocked == 1);
			PA.URLs[3] = Background3.url;
			Background Background4 = Backgrounds[4];
			PA.BackgroundUnlocked[4] = (Background4.unlocked == 1);
			PA.URLs[4] = Background4.url;
			Background Background5 = Backgrounds[5];
			PA.BackgroundUnlocked[5] = (Background5.unlocked == 1);
			PA.URLs[5] = Background5.url;
			Background Background6 = Backgrounds[6];
			PA.BackgroundUnlocked[6] = (Background6.unlocked == 1);
			PA.URLs[6] = Background6.url;
			Background Background7 = Backgrounds[7];
			PA.BackgroundUnlocked[7] = (Background7.unlocked == 1);
			PA.URLs[7] = Background7.url;
			Background Background8 = Backgrounds[8];
			PA.BackgroundUnlocked[8] = (Background8.unlocked == 1);
			PA.URLs[8] = Background8.url;
			Background Background9 = Backgrounds[9];
			PA.BackgroundUnlocked[9] = (Background9.unlocked == 1);
			PA.URLs[9] = Background9.url;
			
			
			// The enhancer list is optional: when the element is absent the array is null and
			// PA.PowerupEnhacer keeps its current values.
			var Enhacers = loadedSettings.Enhacers;	
			
			if(Enhacers != null)
			{ 
				// When present it must hold at least four entries, read by position 0 to 3.
				PA.PowerupEnhacer[0] = Enhacers[0].level;
	
				PA.PowerupEnhacer[1] = Enhacers[1].level;
				
				PA.PowerupEnhacer[2] = Enhacers[2].level;
				
				PA.PowerupEnhacer[3] = Enhacers[3].level;
			}
			
			
			// The stream is closed before any rewrite below, so CreateFile can replace the file.
			stream.Close();
			
			// The rewrite happens only after the stream above is closed, because CreateFile
			// deletes and recreates the same file.
			if(needsBeSaved)
			{
				Debug.Log("XML RE SAVED=====================================");
				// Cleared before CreateFile, which itself ends with a ReadFile call; if the flag
				// stayed true that nested read would rewrite the file again and again.
				needsBeSaved = false;
				// Writes a full five-scene, five-skin file from PA's current values, which now
				// include everything just loaded.
				CreateFile();
				
				// Loads PA again from the rewritten file, so values CreateFile forces, such as
				// level 0 of scene 0 being finished, are reflected in PA.
				ReadFile();
			}
			
			
			Debug.Log("XML READY ====================================================================");
			
		}else{
			
		}
		
	}//=============================== END OF READ FILE------------------------
	
	//GENERAL FUNCTIONS ------------------
	
	int skin_unlock(bool isUnlock)
	{
	
		// Maps the flag to the 1 or 0 the file format uses; true gives 1 and false gives 0. Only
		// this helper also logs the input and the result.
		int unlock = 0;
		
		if(isUnlock){
			unlock = 1;
		}
		Debug.Log("skin_unlock = "+isUnlock+" | done = "+unlock);
		return unlock;
			
	}
	/// <summary>
	/// Same mapping as skin_unlock for background flags, without logging.
	/// </summary>
	int background_unlock(bool isUnlock)
	{
		
		int unlock = 0;
		
		if(isUnlock){
			unlock = 1;
		}
		
		return unlock;
		
	}
	/// <summary>
	/// Turns a challenge flag into 1 or 0 for the done element; ReadFile turns 1 back into true.
	/// </summary>
	int challenge_done(bool isDone)
	{
	
		int done = 0;
		
		if(isDone){
			done = 1;
		}
		
		return done;
		
	}
	
	/// <summary>
	/// Turns a level's completion flag into 1 or 0 for the finished element.
	/// </summary>
	int level_done(bool isDone)
	{
		
		int done = 0;
		
		if(isDone){
			done = 1;
		}
		
		return done;
		
	}
	
	/// <summary>
	/// Used for the music and sound options; true gives 1 and false gives 0.
	/// </summary>
	int get_active(bool isActive)
	{
		
		int active = 0;
		
		if(isActive){
			active = 1;
		}
		
		return active;
		
	}
	
	/// <summary>
	/// Removes the settings file if it exists; when there is none it does nothing.
	/// </summary>
	public void DeleteFile()
	{
		
		// Besides fixing FilePath for the delete, this is where CreateFile gets its FilePath and
		// PA, because CreateFile calls this method first.
		set_data();
		
		if(File.Exists(FilePath))
		{
			Debug.Log("Deleting file.................");
			File.Delete(FilePath);			
		}
		
	}
	
	/// <summary>
	/// Builds and writes a complete settings file from PA, then reloads it. Only the flags, score,
	/// options, current skin and enhancer levels come from PA; scene names, challenge types and
	/// quantities, skin details and background urls are fixed values written below.
	/// </summary>
	public void CreateFile ()
	{
		
		Debug.Log("Creatind XML ===================== "+Application.persistentDataPath);
		
		// Must come before anything touches PA or FilePath, since set_data runs inside DeleteFile.
		DeleteFile();
		
		XmlSerializer serializer = new XmlSerializer(typeof(PlayerSettings));
		// FileMode.Create makes a new empty file at the path just cleared.
		var stream = new FileStream(FilePath, FileMode.Create);
		
		// A new object each time, so no values carry over from an earlier save except through PA.
		XMLobject = new PlayerSettings();
		
		XMLobject.score = PA.TotalScore;
		// These three are always written as 0; ReadFile never reads them back into PA.
		XMLobject.id = 0;
		XMLobject.level = 0;
		XMLobject.checkpoint = 0;
		// Stored as text; ReadFile parses it back with XmlConvert.ToInt32.
		XMLobject.skin = PA.skinCurrent.ToString();
		XMLobject.music = get_active(PA.bMusic);
		XMLobject.soundfx = get_active(PA.bFx);
		XMLobject.language = PA.sLanguage;
		
		
		// ---------------************ LEVELS / CHALLENGES -------------
		//CAVERNAS #0
		
		
		Scene S1 = new Scene();
		// Scene names are fixed strings here; ReadFile copies them into PA.SceneName.
		S1.name = "Caverna";
		
		Level l1 = new Level();
		// The first level of scene 0 is always written as finished, whatever PA.LevelComplete_0[0]
		// holds, so after a reload that flag is true.
		l1.finished = 1;
		Challenge ch1 = new Challenge();
		ch1.type = "Score";
		// Each challenge is a fixed type string plus a target quantity; only its done flag comes
		// from PA.
		ch1.quantity = 150;
		ch1.done = challenge_done(PA.ChallengesLevel_0[0][0]);
		
		Challenge ch2 = new Challenge();
		ch2.type = "ScIman";
		ch2.quantity = 75;
		ch2.done = challenge_done(PA.ChallengesLevel_0[0][1]);
		Challenge ch3 = new Challenge();
		ch3.type = "TiempoP";
		ch3.quantity = 60;
		ch3.done = challenge_done(PA.ChallengesLevel_0[0][2]);
		
		// Every level gets exactly three challenges, matching the three inner slots ReadFile fills
		// for each level.
		Challenge[] chalenges1 = {ch1, ch2, ch3};
		l1.Challenges = chalenges1;
		
		Level l2 = new Level();
		l2.finished = level_done(PA.LevelComplete_0[1]);
		Challenge ch4 = new Challenge();
		ch4.type = "ScTurbo";
		ch4.quantity = 75;
		ch4.done = challenge_done(PA.ChallengesLevel_0[1][0]);
		Challenge ch5 = new Challenge();
		ch5.type = "Metros";
		ch5.quantity = 100;
		ch5.done = challenge_done(PA.ChallengesLevel_0[1][1]);
		Challenge ch6 = new Challenge();
		ch6.type = "ScEscudo";
		ch6.quantity = 100;
		ch6.done = challenge_done(PA.ChallengesLevel_0[1][2]);
		
		Challenge[] chalenges2 = {ch4, ch5, ch6};
		l2.Challenges = chalenges2;
		
		Level l3 = new Level();
		l3.finished = level_done(PA.LevelComplete_0[2]);
		Challenge ch7 = new Challenge();
		ch7.type = "Score";
		ch7.quantity = 300;
		ch7.done = challenge_done(PA.ChallengesLevel_0[2][0]);
		Challenge ch8 = new Challenge();
		ch8.type = "SecIman";
		ch8.quantity = 60;
		ch8.done = challenge_done(PA.ChallengesLevel_0[2][1]);
		Challenge ch9 = new Challenge();
		ch9.type = "ScTurbo";
		ch9.quantity = 300;
		ch9.done = challenge_done(PA.ChallengesLevel_0[2][2]);
		
		Challenge[] chalenges3 = {ch7, ch8, ch9};
		l3.Challenges = chalenges3;
		
		Level l4 = new Level();
		l4.finished = level_done(PA.LevelComplete_0[3]);
		Challenge ch10 = new Challenge();
		ch10.type = "Metros";
		ch10.quantity = 250;
		ch10.done = challenge_done(PA.ChallengesLevel_0[3][0]);
		Challenge ch11 = new Challenge();
		ch11.type = "NoIman";
		ch11.quantity = 15;
		ch11.done = challenge_done(PA.ChallengesLevel_0[3][1]);
		Challenge ch12 = new Challenge();
		ch12.type = "NoSaltados";
		ch12.quantity = 20;
		ch12.done = challenge_done(PA.ChallengesLevel_0[3][2]);
		
		Challenge[] chalenges4 = {ch10, ch11, ch12};
		l4.Challenges = chalenges4;
		
		Level l5 = new Level();
		l5.finished = level_done(PA.LevelComplete_0[4]);
		Challenge ch13 = new Challenge();
		ch13.type = "NoIman";
		ch13.quantity = 20;
		ch13.done = challenge_done(PA.ChallengesLevel_0[4][0]);
		Challenge ch14 = new Challenge();
		ch14.type = "SecIman";
		ch14.quantity = 60;
		ch14.done = challenge_done(PA.ChallengesLevel_0[4][1]);
		Challenge ch15 = new Challenge();
		ch15.type = "SecEscudo";
		ch15.quantity = 60;
		ch15.done = challenge_done(PA.ChallengesLevel_0[4][2]);
		
		Challenge[] chalenges5 = {ch13, ch14, ch15};
		l5.Challenges = chalenges5;
		
		Level l6 = new Level();
		l6.finished = level_done(PA.LevelComplete_0[5]);
		Challenge ch16 = new Challenge();
		ch16.type = "TiempoP";
		ch16.quantity = 90;
		ch16.done = challenge_done(PA.ChallengesLevel_0[5][0]);
		Challenge ch17 = new Challenge();
		ch17.type = "ScEscudo";
		ch17.quantity = 200;
		ch17.done = challenge_done(PA.ChallengesLevel_0[5][1]);
		Challenge ch18 = new Challenge();
		ch18.type = "NoTurbo";
		ch18.quantity = 15;
		ch18.done = challenge_done(PA.ChallengesLevel_0[5][2]);
		
		Challenge[] chalenges6 = {ch16, ch17, ch18};
		l6.Challenges = chalenges6;
		
		// Array order sets the level index on reload: l1 becomes level 0, l2 level 1, and so on,
		// so l2 and l4 decide NvlEscudo and NvlIman in ReadFile.
		Level [] levels1 = {l1, l2, l3, l4, l5, l6};
		S1.Levels = levels1;
		
		
		//-------- SELVA #1
		Scene S2 = new Scene();
		S2.name = "Selva";
		
		Level l1_b = new Level();
		l1_b.finished = level_done(PA.LevelComplete_1[0]);
		Challenge ch1_b = new Challenge();
		ch1_b.type = "Score";
		ch1_b.quantity = 400;
		ch1_b.done = challenge_done(PA.ChallengesLevel_1[0][0]);
		Challenge ch2_b = new Challenge();
		ch2_b.type = "NoEscudo";
		ch2_b.quantity = 20;
		ch2_b.done = challenge_done(PA.ChallengesLevel_1[0][1]);
		Challenge ch3_b = new Challenge();
		ch3_b.type = "NoEsquivados";
		ch3_b.quantity = 80;
		ch3_b.done = challenge_done(PA.ChallengesLevel_1[0][2]);
		
		Debug.Log("CREATE Selva Level 0 b0 done = "+PA.ChallengesLevel_1[0][0]+" | b1 done = "+PA.ChallengesLevel_1[0][1]+" | b2 done = "+PA.ChallengesLevel_1[0][2]);
		
		Debug.Log("CREATE Selva Level 0 ch0 done = "+challenge_done(PA.ChallengesLevel_1[0][0])+" | ch1 done = "+challenge_done(PA.ChallengesLevel_1[0][1])+" | ch2 done = "+challenge_done(PA.ChallengesLevel_1[0][2]));
		
		Challenge[] chS1 = {ch1_b, ch2_b, ch3_b};
		l1_b.Challenges = chS1;
		
		
		//SELVA 2 - 02 ---------------------
		
		Level l2_b = new Level();
		l2_b.finished = level_done(PA.LevelComplete_1[1]);
		Challenge ch4_b = new Challenge();
		ch4_b.type = "TiempoP";
		ch4_b.quantity = 120;
		ch4_b.done = challenge_done(PA.ChallengesLevel_1[1][0]);
		Challenge ch5_b = new Challenge();
		ch5_b.type = "ScDoble";
		ch5_b.quantity = 300;
		ch5_b.done = challenge_done(PA.ChallengesLevel_1[1][1]);
		Challenge ch6_b = new Challenge();
		ch6_b.type = "NoBarridos";
		ch6_b.quantity = 20;
		ch6_b.done = challenge_done(PA.ChallengesLevel_1[1][2]);
		
		Challenge[] chS2 = {ch4_b, ch5_b, ch6_b};
		l2_b.Challenges = chS2;
		
		//SELVA 3 - 03 ---------------------
		
		Level l3_b = new Level();
		l3_b.finished = level_done(PA.LevelComplete_1[2]);
		Challenge ch7_b = new Challenge();
		ch7_b.type = "Score";
		ch7_b.quantity = 500;
		ch7_b.done = challenge_done(PA.ChallengesLevel_1[2][0]);
		Challenge ch8_b = new Challenge();
		ch8_b.type = "ScEscudo";
		ch8_b.quantity = 300;
		ch8_b.done = challenge_done(PA.ChallengesLevel_1[2][1]);
		Challenge ch9_b = new Challenge();
		ch9_b.type = "NoEscudo";
		ch9_b.quantity = 25;
		ch9_b.done = challenge_done(PA.ChallengesLevel_1[2][2]);
		
		Challenge[] chS3 = {ch7_b, ch8_b, ch9_b};
		l3_b.Challenges = chS3;
		
		//SELVA 4 - 04 ---------------------
		
		Level l4_b = new Level();
		l4_b.finished = level_done(PA.LevelComplete_1[3]);
		Challenge ch10_b = new Challenge();
		ch10_b.type = "Score";
		ch10_b.quantity = 800;
		ch10_b.done = challenge_done(PA.ChallengesLevel_1[3][0]);
		Challenge ch11_b = new Challenge();
		ch11_b.type = "ScEscudo";
		ch11_b.quantity = 500;
		ch11_b.done = challenge_done(PA.ChallengesLevel_1[3][1]);
		Challenge ch12_b = new Challenge();
		ch12_b.type = "ScDoble";
		ch12_b.quantity = 500;
		ch12_b.done = challenge_done(PA.ChallengesLevel_1[3][2]);
		
		Challenge[] chS4 = {ch10_b, ch11_b, ch12_b};
		l4_b.Challenges = chS4;
		
		//SELVA 5 - 05 ---------------------
		
		Level l5_b = new Level();
		l5_b.finished = level_done(PA.LevelComplete_1[4]);
		Challenge ch13_b = new Challenge();
		ch13_b.type = "Score";
		ch13_b.quantity = 1000;
		ch13_b.done = challenge_done(PA.ChallengesLevel_1[4][0]);
		Challenge ch14_b = new Challenge();
		ch14_b.type = "SecDoble";
		ch14_b.quantity = 150;
		ch14_b.done = challenge_done(PA.ChallengesLevel_1[4][1]);
		Challenge ch15_b = new Challenge();
		ch15_b.type = "ScTurbo";
		ch15_b.quantity = 500;
		ch15_b.done = challenge_done(PA.ChallengesLevel_1[4][2]);
		
		Challenge[] chS5 = {ch13_b, ch14_b, ch15_b};
		l5_b.Challenges = chS5;
		
		//SELVA 6 - 06 ---------------------
		
		Level l6_b = new Level();
		l6_b.finished = level_done(PA.LevelComplete_1[5]);
		Challenge ch16_b = new Challenge();
		ch16_b.type = "Score";
		ch16_b.quantity = 1200;
		ch16_b.done = challenge_done(PA.ChallengesLevel_1[5][0]);
		Challenge ch17_b = new Challenge();
		ch17_b.type = "ScEscudo";
		ch17_b.quantity = 600;
		ch17_b.done = challenge_done(PA.ChallengesLevel_1[5][1]);
		Challenge ch18_b = new Challenge();
		ch18_b.type = "ScDoble";
		ch18_b.quantity = 600;
		ch18_b.done = challenge_done(PA.ChallengesLevel_1[5][2]);
		
		Challenge[] chS6 = {ch16_b, ch17_b, ch18_b};
		l6_b.Challenges = chS6;		
		
		
		// Six levels, in the same order as PA.LevelComplete_1 indices 0 to 5.
		Level [] levelsS = {l1_b, l2_b, l3_b, l4_b, l5_b, l6_b};
		S2.Levels = levelsS;
		
		
		//-------- CIELO #2 -------------------
		Scene S3 = new Scene();
		S3.name = "Cielo";
		
		//CIELO 1 - 00 ----------------------
		
		Level l1_c = new Level();
		l1_c.finished = level_done(PA.LevelComplete_2[0]);
		Challenge ch1_c = new Challenge();
		ch1_c.type = "Score";
		ch1_c.quantity = 800;
		ch1_c.done = challenge_done(PA.ChallengesLevel_2[0][0]);
		Challenge ch2_c = new Challenge();
		ch2_c.type = "ScEscudo";
		ch2_c.quantity = 400;
		ch2_c.done = challenge_done(PA.ChallengesLevel_2[0][1]);
		Challenge ch3_c= new Challenge();
		ch3_c.type = "ScDoble";
		ch3_c.quantity = 300;
		ch3_c.done = challenge_done(PA.ChallengesLevel_2[0][2]);
		
		Challenge[] chC1 = {ch1_c, ch2_c, ch3_c};
		l1_c.Challenges = chC1;
		
		//CIELO 2 - 01 ----------------------
		
		Level l2_c = new Level();
		l2_c.finished = level_done(PA.LevelComplete_2[1]);
		Challenge ch4_c = new Challenge();
		ch4_c.type = "TiempoP";
		ch4_c.quantity = 150;
		ch4_c.done = challenge_done(PA.ChallengesLevel_2[1][0]);
		Challenge ch5_c = new Challenge();
		ch5_c.type = "Metros";
		ch5_c.quantity = 500;
		ch5_c.done = challenge_done(PA.ChallengesLevel_2[1][1]);
		Challenge ch6_c = new Challenge();
		ch6_c.type = "ScTurbo";
		ch6_c.quantity = 400;
		ch6_c.done = challenge_done(PA.ChallengesLevel_2[1][2]);
		
		Challenge[] chC2 = {ch4_c, ch5_c, ch6_c};
		l2_c.Challenges = chC2;
		
		//CIELO 3 - 02 ----------------------
		
		Level l3_c = new Level();
		l3_c.finished = level_done(PA.LevelComplete_2[2]);
		Challenge ch7_c = new Challenge();
		ch7_c.type = "Score";
		ch7_c.quantity = 1000;
		ch7_c.done = challenge_done(PA.ChallengesLevel_2[2][0]);
		Challenge ch8_c = new Challenge();
		ch8_c.type = "ScEscudo";
		ch8_c.quantity = 300;
		ch8_c.done = challenge_done(PA.ChallengesLevel_2[2][1]);
		Challenge ch9_c = new Challenge();
		ch9_c.type = "ScDoble";
		ch9_c.quantity = 400;
		ch9_c.done = challenge_done(PA.ChallengesLevel_2[2][2]);
		
		Challenge[] chC3 = {ch7_c, ch8_c, ch9_c};
		l3_c.Challenges = chC3;
		
		//CIELO 4 - 03 ----------------------
		
		Level l4_c = new Level();
		l4_c.finished = level_done(PA.LevelComplete_2[3]);
		Challenge ch10_c = new Challenge();
		ch10_c.type = "TiempoP";
		ch10_c.quantity = 180;
		ch10_c.done = challenge_done(PA.ChallengesLevel_2[3][0]);
		Challenge ch11_c = new Challenge();
		ch11_c.type = "ScEscudo";
		ch11_c.quantity = 700;
		ch11_c.done = challenge_done(PA.ChallengesLevel_2[3][1]);
		Challenge ch12_c = new Challenge();
		ch12_c.type = "ScTurbo";
		ch12_c.quantity = 500;
		ch12_c.done = challenge_done(PA.ChallengesLevel_2[3][2]);
		
		Challenge[] chC4 = {ch10_c, ch11_c, ch12_c};
		l4_c.Challenges = chC4;
		
		//CIELO 5 - 04 ----------------------
		
		Level l5_c = new Level();
		l5_c.finished = level_done(PA.LevelComplete_2[4]);
		Challenge ch13_c = new Challenge();
		ch13_c.type = "Metros";
		ch13_c.quantity = 500;
		ch13_c.done = challenge_done(PA.ChallengesLevel_2[4][0]);
		Challenge ch14_c = new Challenge();
		ch14_c.type = "TiempoP";
		ch14_c.quantity = 250;
		ch14_c.done = challenge_done(PA.ChallengesLevel_2[4][1]);
		Challenge ch15_c = new Challenge();
		ch15_c.type = "ScDoble";
		ch15_c.quantity = 750;
		ch15_c.done = challenge_done(PA.ChallengesLevel_2[4][2]);
		
		Challenge[] chC5 = {ch13_c, ch14_c, ch15_c};
		l5_c.Challenges = chC5;
		
		//CIELO 6 - 05 ----------------------
		
		Level l6_c = new Level();
		l6_c.finished = level_done(PA.LevelComplete_2[5]);
		Challenge ch16_c = new Challenge();
		ch16_c.type = "NoSaltados";
		ch16_c.quantity = 30;
		ch16_c.done = challenge_done(PA.ChallengesLevel_2[5][0]);
		Challenge ch17_c = new Challenge();
		ch17_c.type = "NoEsquivados";
		ch17_c.quantity = 100;
		ch17_c.done = challenge_done(PA.ChallengesLevel_2[5][1]);
		Challenge ch18_c = new Challenge();
		ch18_c.type = "NoEscudo";
		ch18_c.quantity = 30;
		ch18_c.done = challenge_done(PA.ChallengesLevel_2[5][2]);
		
		Challenge[] chC6 = {ch16_c, ch17_c, ch18_c};
		l6_c.Challenges = chC6;	
		
		
		
		// Same six-level layout for scene 2, read back into the _2 arrays.
		Level [] levelsC = {l1_c, l2_c, l3_c, l4_c, l5_c, l6_c};
		S3.Levels = levelsC;	
		
		
		//-------- INFIERNO #3 -------------------
		Scene S4 = new Scene();
		S4.name = "Infierno";
		
		//INFIERNO 1 - 00 ----------------------
		
		Level l1_d = new Level();
		l1_d.finished = level_done(PA.LevelComplete_3[0]);
		Debug.Log("============================level_3_0.finished = "+l1_d.finished);
		Challenge ch1_d = new Challenge();
		ch1_d.type = "Score";
		ch1_d.quantity = 500;
		ch1_d.done = challenge_done(PA.ChallengesLevel_3[0][0]);
		Challenge ch2_d = new Challenge();
		ch2_d.type = "SecEscudo";
		ch2_d.quantity = 45;
		ch2_d.done = challenge_done(PA.ChallengesLevel_3[0][1]);
		Challenge ch3_d = new Challenge();
		ch3_d.type = "ScDoble";
		ch3_d.quantity = 500;
		ch3_d.done = challenge_done(PA.ChallengesLevel_3[0][2]);
		
		Challenge[] chI1 = {ch1_d, ch2_d, ch3_d};
		l1_d.Challenges = chI1;
		
		//INFIERNO 2 - 01 ----------------------
		
		Level l2_d = new Level();
		l2_d.finished = level_done(PA.LevelComplete_3[1]);
		Challenge ch4_d = new Challenge();
		ch4_d.type = "Score";
		ch4_d.quantity = 666;
		ch4_d.done = challenge_done(PA.ChallengesLevel_3[1][0]);
		Challenge ch5_d = new Challenge();
		ch5_d.type = "Metros";
		ch5_d.quantity = 666;
		ch5_d.done = challenge_done(PA.ChallengesLevel_3[1][1]);
		Challenge ch6_d = new Challenge();
		ch6_d.type = "NoEscudo";
		ch6_d.quantity = 13;
		ch6_d.done = challenge_done(PA.ChallengesLevel_3[1][2]);
		
		Challenge[] chI2 = {ch4_d, ch5_d, ch6_d};
		l2_d.Challenges = chI2;
		
		//INFIERNO 3 - 02 ----------------------
		
		Level l3_d = new Level();
		l3_d.finished = level_done(PA.LevelComplete_3[2]);
		Challenge ch7_d = new Challenge();
		ch7_d.type = "Score";
		ch7_d.quantity = 750;
		ch7_d.done = challenge_done(PA.ChallengesLevel_3[2][0]);
		Challenge ch8_d = new Challenge();
		ch8_d.type = "SecTurbo";
		ch8_d.quantity = 30;
		ch8_d.done = challenge_done(PA.ChallengesLevel_3[2][1]);
		Challenge ch9_d = new Challenge();
		ch9_d.type = "ScIman";
		ch9_d.quantity = 750;
		ch9_d.done = challenge_done(PA.ChallengesLevel_3[2][2]);
		
		Challenge[] chI3 = {ch7_d, ch8_d, ch9_d};
		l3_d.Challenges = chI3;
		
		//INFIERNO 4 - 03 ----------------------
		
		Level l4_d = new Level();
		l4_d.finished = level_done(PA.LevelComplete_3[3]);
		Challenge ch10_d = new Challenge();
		ch10_d.type = "Metros";
		ch10_d.quantity = 800;
		ch10_d.done = challenge_done(PA.ChallengesLevel_3[3][0]);
		Challenge ch11_d = new Challenge();
		ch11_d.type = "ScEscudo";
		ch11_d.quantity = 800;
		ch11_d.done = challenge_done(PA.ChallengesLevel_3[3][1]);
		Challenge ch12_d = new Challenge();
		ch12_d.type = "ScTurbo";
		ch12_d.quantity = 800;
		ch12_d.done = challenge_done(PA.ChallengesLevel_3[3][2]);
		
		Challenge[] chI4 = {ch10_d, ch11_d, ch12_d};
		l4_d.Challenges = chI4;
		
		//INFIERNO 5 - 04 ----------------------
		
		Level l5_d = new Level();
		l5_d.finished = level_done(PA.LevelComplete_3[4]);
		Challenge ch13_d = new Challenge();
		ch13_d.type = "NoEsquivados";
		ch13_d.quantity = 120;
		ch13_d.done = challenge_done(PA.ChallengesLevel_3[4][0]);
		Challenge ch14_d = new Challenge();
		ch14_d.type = "SecIman";
		ch14_d.quantity = 45;
		ch14_d.done = challenge_done(PA.ChallengesLevel_3[4][1]);
		Challenge ch15_d = new Challenge();
		ch15_d.type = "SecDoble";
		ch15_d.quantity = 45;
		ch15_d.done = challenge_done(PA.ChallengesLevel_3[4][2]);
		
		Challenge[] chI5 = {ch13_d, ch14_d, ch15_d};
		l5_d.Challenges = chI5;
		
		//INFIERNO 6 - 05 ----------------------
		
		Level l6_d = new Level();
		l6_d.finished = level_done(PA.LevelComplete_3[5]);
		Challenge ch16_d = new Challenge();
		ch16_d.type = "Score";
		ch16_d.quantity = 1000;
		ch16_d.done = challenge_done(PA.ChallengesLevel_3[5][0]);
		Challenge ch17_d = new Challenge();
		ch17_d.type = "NoEscudo";
		ch17_d.quantity = 25;
		ch17_d.done = challenge_done(PA.ChallengesLevel_3[5][1]);
		Challenge ch18_d = new Challenge();
		ch18_d.type = "TiempoP";
		ch18_d.quantity = 300;
		ch18_d.done = challenge_done(PA.ChallengesLevel_3[5][2]);
		
		Challenge[] chI6 = {ch16_d, ch17_d, ch18_d};
		l6_d.Challenges = chI6;				
		
		
		// Scene 3 is always written, so a reload of this file takes the scenes.Length > 3 branch.
		Level [] levelsI = {l1_d, l2_d, l3_d, l4_d, l5_d, l6_d};
		S4.Levels = levelsI;		
		//-------- PARAISO #4 -------------------
		Scene S5 = new Scene();
		S5.name = "Paraiso";
		
		//PARAISO 1 - 00 ----------------------
		
		Level l1_e = new Level();
		l1_e.finished = level_done(PA.LevelComplete_4[0]);
		Challenge ch1_e = new Challenge();
		ch1_e.type = "Score";
		ch1_e.quantity = 600;
		ch1_e.done = challenge_done(PA.ChallengesLevel_4[0][0]);
		Challenge ch2_e = new Challenge();
		ch2_e.type = "TiempoP";
		ch2_e.quantity = 150;
		ch2_e.done = challenge_done(PA.ChallengesLevel_4[0][1]);
		Challenge ch3_e= new Challenge();
		ch3_e.type = "NoSaltados";
		ch3_e.quantity = 50;
		ch3_e.done = challenge_done(PA.ChallengesLevel_4[0][2]);
		
		Challenge[] chP1 = {ch1_e, ch2_e, ch3_e};
		l1_e.Challenges = chP1;
		
		//PARAISO 2 - 01 ----------------------
		
		Level l2_e = new Level();
		l2_e.finished = level_done(PA.LevelComplete_4[1]);
		Challenge ch4_e = new Challenge();
		ch4_e.type = "Score";
		ch4_e.quantity = 800;
		ch4_e.done = challenge_done(PA.ChallengesLevel_4[1][0]);
		Challenge ch5_e = new Challenge();
		ch5_e.type = "NoIman";
		ch5_e.quantity = 30;
		ch5_e.done = challenge_done(PA.ChallengesLevel_4[1][1]);
		Challenge ch6_e = new Challenge();
		ch6_e.type = "SecEscudo";
		ch6_e.quantity = 60;
		ch6_e.done = challenge_done(PA.ChallengesLevel_4[1][2]);
		
		Challenge[] chP2 = {ch4_e, ch5_e, ch6_e};
		l2_e.Challenges = chP2;
		
		//PARAISO 3 - 02 ----------------------
		
		Level l3_e = new Level();
		l3_e.finished = level_done(PA.LevelComplete_4[2]);
		Challenge ch7_e = new Challenge();
		ch7_e.type = "Score";
		ch7_e.quantity = 1000;
		ch7_e.done = challenge_done(PA.ChallengesLevel_4[2][0]);
		Challenge ch8_e = new Challenge();
		ch8_e.type = "ScTurbo";
		ch8_e.quantity = 750;
		ch8_e.done = challenge_done(PA.ChallengesLevel_4[2][1]);
		Challenge ch9_e = new Challenge();
		ch9_e.type = "ScIman";
		ch9_e.quantity = 750;
		ch9_e.done = challenge_done(PA.ChallengesLevel_4[2][2]);
		
		Challenge[] chP3 = {ch7_e, ch8_e, ch9_e};
		l3_e.Challenges = chP3;
		
		//PARAISO 4 - 03 ----------------------
		
		Level l4_e = new Level();
		l4_e.finished = level_done(PA.LevelComplete_4[3]);
		Challenge ch10_e = new Challenge();
		ch10_e.type = "Score";
		ch10_e.quantity = 1000;
		ch10_e.done = challenge_done(PA.ChallengesLevel_4[3][0]);
		Challenge ch11_e = new Challenge();
		ch11_e.type = "NoDoble";
		ch11_e.quantity = 35;
		ch11_e.done = challenge_done(PA.ChallengesLevel_4[3][1]);
		Challenge ch12_e = new Challenge();
		ch12_e.type = "ScDoble";
		ch12_e.quantity = 1000;
		ch12_e.done = challenge_done(PA.ChallengesLevel_4[3][2]);
		
		Challenge[] chP4 = {ch10_e, ch11_e, ch12_e};
		l4_e.Challenges = chP4;
		
		//PARAISO 5 - 04 ----------------------
		
		Level l5_e = new Level();
		l5_e.finished = level_done(PA.LevelComplete_4[4]);
		Challenge ch13_e = new Challenge();
		ch13_e.type = "Score";
		ch13_e.quantity = 1200;
		ch13_e.done = challenge_done(PA.ChallengesLevel_4[4][0]);
		Challenge ch14_e = new Challenge();
		ch14_e.type = "TiempoP";
		ch14_e.quantity = 240;
		ch14_e.done = challenge_done(PA.ChallengesLevel_4[4][1]);
		Challenge ch15_e = new Challenge();
		ch15_e.type = "NoEsquivados";
		ch15_e.quantity = 180;
		ch15_e.done = challenge_done(PA.ChallengesLevel_4[4][2]);
		
		Challenge[] chP5 = {ch13_e, ch14_e, ch15_e};
		l5_e.Challenges = chP5;
		
		//PARAISO 6 - 05 ----------------------
		
		Level l6_e = new Level();
		l6_e.finished = level_done(PA.LevelComplete_4[5]);
		Challenge ch16_e = new Challenge();
		ch16_e.type = "Score";
		ch16_e.quantity = 1500;
		ch16_e.done = challenge_done(PA.ChallengesLevel_4[5][0]);
		Challenge ch17_e = new Challenge();
		ch17_e.type = "Metros";
		ch17_e.quantity = 1500;
		ch17_e.done = challenge_done(PA.ChallengesLevel_4[5][1]);
		Challenge ch18_e = new Challenge();
		ch18_e.type = "TiempoP";
		ch18_e.quantity = 360;
		ch18_e.done = challenge_done(PA.ChallengesLevel_4[5][2]);
		
		Challenge[] chP6 = {ch16_e, ch17_e, ch18_e};
		l6_e.Challenges = chP6;		
		
		// Scene 4's levels 1 and 3 are the ones ReadFile checks for NvlTurbo and NvlPuntos2X.
		Level [] levelsP = {l1_e, l2_e, l3_e, l4_e, l5_e, l6_e};
		S5.Levels = levelsP;	
		
		//SCENES ----------
		Scene [] Scenes = {S1, S2, S3, S4, S5};
		XMLobject.Scenes=Scenes;
		
		
		//SKINS -----------------
		
		
		Skin Skin1 = new Skin();
		// Skin definitions are fixed; only the unlocked flag comes from PA.
		Skin1.name = "Calavera";
		Skin1.texture = "xicohuesos";
		Skin1.normalmap = "xicohuesos_NRM";
		Skin1.cost = "none";
		Skin1.type = "free";
		Skin1.unlocked = skin_unlock(PA.skinUnlocked[0]);
		Skin1.fly = 0;
		// Skins without wings get string.Empty rather than null for all four wing and feather
		// fields.
		Skin1.wingTexture = string.Empty;
		Skin1.wingNormalmap = string.Empty;
		Skin1.featherTexture = string.Empty;
		Skin1.featherNormalmap = string.Empty;
		
		Skin Skin2 = new Skin();
		Skin2.name = "Barro";
		Skin2.texture = "xicobarro";
		Skin2.normalmap = "xicobarro_NRM";
		Skin2.cost = "0";
		Skin2.type = "level";
		Skin2.unlocked = skin_unlock(PA.skinUnlocked[1]);
		Skin2.fly = 0;
		Skin2.wingTexture = string.Empty;
		Skin2.wingNormalmap = string.Empty;
		Skin2.featherTexture = string.Empty;
		Skin2.featherNormalmap = string.Empty;
		// The variables are declared out of order, but each one reads the skinUnlocked index
		// matching its final position in the array below.
		Skin Skin5 = new Skin();
		Skin5.name = "Alebrije Quetzal";
		Skin5.texture = "xicoquetzalcoatlmorado";
		Skin5.normalmap = "xicoquetzalcoatl_NRM";
		Skin5.cost = "3";
		Skin5.type = "level";
		// Skin5 ends up at array index 4, so it uses skinUnlocked[4].
		Skin5.unlocked = skin_unlock(PA.skinUnlocked[4]);
		Skin5.fly = 1;
		Skin5.wingTexture = "xico_plumas_alas_2";
		Skin5.wingNormalmap = "GOLDENEA_NRM";
		Skin5.featherTexture = "xico_plumas_alas";
		Skin5.featherNormalmap = "FLIGHTFE_NRM";
		Skin Skin4 = new Skin();
		Skin4.name = "Estatua";
		Skin4.texture = "xicopiedra";
		Skin4.normalmap = "xicopiedra_NRM";
		Skin4.cost = "2";
		Skin4.type = "level";
		Skin4.unlocked = skin_unlock(PA.skinUnlocked[3]);
		Skin4.fly = 0;
		Skin4.wingTexture = string.Empty;
		Skin4.wingNormalmap = string.Empty;
		Skin4.featherTexture = string.Empty;
		Skin4.featherNormalmap = string.Empty;
		Skin Skin3 = new Skin();
		Skin3.name = "Angel";
		Skin3.texture = "TX_XicoAngel";
		Skin3.normalmap = "TX_XicoAngel_Normal";
		Skin3.cost = "2";
		Skin3.type = "level";
		// Skin3 sits at index 2 in the array, so it is tied to skinUnlocked[2].
		Skin3.unlocked = skin_unlock(PA.skinUnlocked[2]);
		Skin3.fly = 1;
		Skin3.wingTexture = "GOLDENEA";
		Skin3.wingNormalmap = "GOLDENEA_NRM";
		Skin3.featherTexture = "FLIGHTFE";
		Skin3.featherNormalmap = "FLIGHTFE_NRM";
		// Order here fixes the skin indices ReadFile sees: Skin1 at 0 through Skin5 at 4. Five
		// entries mean the skin check in ReadFile does not request a rewrite.
		Skin [] Skins = {Skin1, Skin2, Skin3, Skin4, Skin5};
		XMLobject.Skins = Skins;
		
		//BACKGROUNDS DATA ----------------
		Background B0 = new Background();
		B0.name = string.Empty;
		// Background urls are fixed file names from "1.png" to "10.png", stored at indices 0 to 9.
		B0.url = "1.png";
		B0.cost = string.Empty;
		B0.type = string.Empty;
		// Background 0 is always written as unlocked; PA.BackgroundUnlocked[0] is ignored.
		B0.unlocked = 1;
		
		Background B1 = new Background();
		B1.name = string.Empty;
		B1.url = "2.png";
		B1.cost = string.Empty;
		B1.type = string.Empty;
		// Backgrounds 1 to 9 keep PA's flags through background_unlock.
		B1.unlocked = background_unlock(PA.BackgroundUnlocked[1]);
		
		Background B2 = new Background();
		B2.name = string.Empty;
		B2.url = "3.png";
		B2.cost = string.Empty;
		B2.type = string.Empty;
		B2.unlocked = background_unlock(PA.BackgroundUnlocked[2]);
		
		Background B3 = new Background();
		B3.name = string.Empty;
		B3.url = "4.png";
		B3.cost = string.Empty;
		B3.type = string.Empty;
		B3.unlocked = background_unlock(PA.BackgroundUnlocked[3]);
		
		Background B4 = new Background();
		B4.name = string.Empty;
		B4.url = "5.png";
		B4.cost = string.Empty;
		B4.type = string.Empty;
		B4.unlocked = background_unlock(PA.BackgroundUnlocked[4]);
		
		Background B5 = new Background();
		B5.name = string.Empty;
		B5.url = "6.png";
		B5.cost = string.Empty;
		B5.type = string.Empty;
		B5.unlocked = background_unlock(PA.BackgroundUnlocked[5]);
		
		Background B6 = new Background();
		B6.name = string.Empty;
		B6.url = "7.png";
		B6.cost = string.Empty;
		B6.type = string.Empty;
		B6.unlocked = background_unlock(PA.BackgroundUnlocked[6]);
		
		Background B7 = new Background();
		B7.name = string.Empty;
		B7.url = "8.png";
		B7.cost = string.Empty;
		B7.type = string.Empty;
		B7.unlocked = background_unlock(PA.BackgroundUnlocked[7]);
		
		Background B8 = new Background();
		B8.name = string.Empty;
		B8.url = "9.png";
		B8.cost = string.Empty;
		B8.type = string.Empty;
		B8.unlocked = background_unlock(PA.BackgroundUnlocked[8]);
		
		Background B9 = new Background();
		B9.name = string.Empty;
		B9.url = "10.png";
		B9.cost = string.Empty;
		B9.type = string.Empty;
		B9.unlocked = background_unlock(PA.BackgroundUnlocked[9]);
		
		// Ten entries, the count ReadFile reads by fixed index.
		Background [] Backgrounds = {B0, B1, B2, B3, B4, B5, B6, B7, B8, B9};
		XMLobject.Backgrounds = Backgrounds;
		
		//PODERES MEJORAS
		
		Enhacer E0 = new Enhacer();
		// Levels at or below zero are stored as 1, so the lowest saved level is 1. Example: a
		// value of 0 is saved as 1, and a value of 3 is saved as 3.
		if(PA.PowerupEnhacer[0] <= 0){E0.level = 1;}else{E0.level = PA.PowerupEnhacer[0];}
		Enhacer E1 = new Enhacer();
		if(PA.PowerupEnhacer[1] <= 0){E1.level = 1;}else{E1.level = PA.PowerupEnhacer[1];}
		Enhacer E2 = new Enhacer();
		if(PA.PowerupEnhacer[2] <= 0){E2.level = 1;}else{E2.level = PA.PowerupEnhacer[2];}
		Enhacer E3 = new Enhacer();
		if(PA.PowerupEnhacer[3] <= 0){E3.level = 1;}else{E3.level = PA.PowerupEnhacer[3];}
		
		
		// Four entries in the order of PA.PowerupEnhacer indices 0 to 3, which ReadFile reads back
		// by position.
		Enhacer [] Enhacers = {E0, E1, E2, E3};
		
		XMLobject.Enhacers = Enhacers;
		
		// Serializes the whole object tree into the open stream in one call.
		serializer.Serialize(stream, XMLobject);
		// Closed before the reload below, which opens the same file again.
		stream.Close();	
		
		Debug.Log("XML CREATED ------------------------");
		
		// Reloads PA from the file just written, so PA matches the saved values.
		ReadFile();
	}

}
