/*
 * Connects a Scaleform Flash HUD to the Unity game. The methods above the functions-from-Flash
 * marker push values into the movie through UImovie.Invoke. The methods below it are called by the
 * movie and change the PlayerA component found on the "Xico" object, often answering through
 * Invoke. UImovie stays null until OnRegisterSWFCallback runs, so any Invoke path needs that
 * callback first. SkinCounter is the skin browser's shared cursor: set_skin moves it,
 * set_skin_prize jumps it, and the display, purchase and equip methods read it to index the
 * player's parallel skin arrays.
 */
using UnityEngine;
using System;
using System.IO;
using Scaleform;

public class UI_Csharp_to_SF : Movie {
	protected Scaleform.Value UImovie;
	private SFManager SFMgr;
	private UI_SFcamera SFCamera; 
	private UI_SFcamera parent; 
	private PlayerA Player;
	public bool isCreated = false;
	private string text = "La senda de Xico";
	/// <summary>
	/// Cursor into Player's parallel skin arrays (names, textures, costs, unlock flags). set_skin
	/// keeps it between 0 and SkinNames.Length - 1, while set_skin_prize assigns it straight from
	/// its argument.
	/// </summary>
	private int SkinCounter = 0;
	public bool onLogginProcess = false;
	GameObject Avatar;
	bool canPost = false;
	string sSocialError = string.Empty;        
	private GameObject SkinScenery;
	private GameObject Wings_l, Feathers_l, Wings_r, Feathers_r;

	/// <summary>
	/// Scene objects are looked up by name, so they must exist when the movie is built.
	/// show_skin(false) runs here because the false branch never reaches UImovie, which is still
	/// unset.
	/// </summary>
	public UI_Csharp_to_SF (UI_SFcamera sfcmr, SFManager sfmgr, SFMovieCreationParams cp) : base (sfmgr, cp) {
		
		SFCamera = sfcmr; 
		SFMgr = sfmgr;
		SetFocus (true);
		Player = GameObject.Find ("Xico").GetComponent <PlayerA>();
		Avatar = GameObject.Find ("xico_skin_mesh");
		parent = parent;
		
		SkinScenery = GameObject.Find ("SkinScenery");
		show_skin (false);
		
		Wings_l = GameObject.Find("ala_i");
		Feathers_l = GameObject.Find("plumas_i");
		
		Wings_r = GameObject.Find("ala_d");
		Feathers_r = GameObject.Find("plumas_d");
	}

	/// <summary>
	/// Receives the movie's root object from Scaleform. Until then isCreated is false and every
	/// Invoke-based method would fail on a null UImovie.
	/// </summary>
	public void OnRegisterSWFCallback (Scaleform.Value movieRef) {
		UImovie = movieRef;
		isCreated = true;
		Debug.Log ("UI created =====================");
		UImovie.Invoke ("set_os", true);
	}

	public void set_score(int nScore)
	{
		Debug.Log ("set_score +++++++++++++++++++ " + nScore);
		UImovie.Invoke ("set_score", nScore);
	}	
	
	public void set_powerup(bool bP1, bool bP2, bool bP3, bool bP4)
	{
		UImovie.Invoke ("set_powerup", bP1, bP2, bP3, bP4);
	}
	
	public void set_scale(string sScale)
	{
		UImovie.Invoke ("set_scale", sScale);
	}
	
	public void set_continue()
	{
		UImovie.Invoke ("set_continue");
	}
	
	public void set_loading(bool isLoading)
	{
		UImovie.Invoke ("set_loading", isLoading);
	}
	
	public void set_language(string sLanguage)
	{
		UImovie.Invoke ("set_language", sLanguage);
	}
	
	public void set_fx(bool isActive)
	{
		UImovie.Invoke ("set_fx", isActive);
	}
	
	public void set_music(bool isActive)
	{
		UImovie.Invoke ("set_music", isActive);
	}
	
	public void set_tutorial(bool bSide, bool bJump, bool bDown)
	{
		UImovie.Invoke ("set_tutorial", bSide, bJump, bDown);
	}	
	
	public void set_resolution (int h, int w)
	{
		UImovie.Invoke ("set_resolution", h, w);
	}

	//FUNCTIONS FROM FLASH
	public void pause_game(bool isPaused)
	{
		Player.Pausa = isPaused;
		// Only pausing refreshes the pause screen's challenge counters; unpausing just clears the
		// flag.
		if (Player.Pausa == true)
		{
			set_challenge_counter();
		}
	}
	
	public void continue_game()
	{
		// The reset countdown is set to 40 and power-ups are cleared before the Reset flag is
		// raised for PlayerA.
		Player.CountReset = 40;
		Player.ResetPowers();
		Player.Reset = true;
		Debug.Log("Player.Reset = " + Player.Reset);
	}
	
	public void set_config(bool isFx, bool isMusic, bool isTutorial, string slang)
	{
		Player.bFx = isFx;
		Player.bMusic = isMusic;
		Player.bTutorial = isTutorial;
		Player.sLanguage = slang;
	}
	
	public void load_level(int nLevel)
	{
		Debug.Log ("SCALEFORM TO C# ------ Load level = " + nLevel);
		Player.ResetPowers();
		Player.CambiarNivel(nLevel);
	}
	
	public void show_skin(bool isSkinMenu)
	{
		// switch_camera gets the inverse of isSkinMenu, while the skin scenery and avatar follow
		// it directly.
		Player.switch_camera(!isSkinMenu);
		SkinScenery.SetActive(isSkinMenu);
		Avatar.SetActive(isSkinMenu);
		// Wings show only when the menu is opening and the current skin can fly.
		Player.show_wings(isSkinMenu && Player.SkinFly[SkinCounter]);
		// Only the opening path touches the movie. set_skin_info receives name, type, cost, unlock
		// flag and whether this skin is the equipped one.
		if (isSkinMenu == true) {
			Player.change_texture(Avatar, Player.SkinTexture[SkinCounter], Player.SkinNormalMap[SkinCounter]);
			UImovie.Invoke("set_skin_info", Player.SkinNames[SkinCounter], Player.SkinType[SkinCounter], Player.SkinCost[SkinCounter], Player.skinUnlocked[SkinCounter], (SkinCounter == Player.skinCurrent));
			get_skin_buttons();
		}
	}
	
	public void set_skin(int Direction)
	{

		// Direction 1 moves forward and any other value moves back. The cursor stops at the ends
		// instead of wrapping: with 3 skins, 2 stays 2 going forward and 0 stays 0 going back.
		if (Direction == 1)
		{
			if (SkinCounter < Player.SkinNames.Length - 1)
			{
				SkinCounter++;
			}
		}
		else
		{
			if (SkinCounter > 0)
			{
				SkinCounter--;
			}
		}
		// Texture and wings are reapplied even when the cursor did not move.
		Player.change_texture(Avatar, Player.SkinTexture[SkinCounter], Player.SkinNormalMap[SkinCounter]);
		Player.show_wings(Player.SkinFly[SkinCounter]);
		get_skin_buttons();
		// Wing and feather meshes are retextured only for flying skins; for other skins they keep
		// their last textures.
		if (Player.SkinFly[SkinCounter] == true)
		{
			Debug.Log("MAY TO CHANGE --------------------------");
			Player.change_texture(Wings_l, Player.SkinFlyTexture[SkinCounter], Player.SkinFlyNormalMap[SkinCounter]);
			Player.change_texture(Wings_r, Player.SkinFlyTexture[SkinCounter], Player.SkinFlyNormalMap[SkinCounter]);
			Player.change_texture(Feathers_l, Player.SkinFeathersTexture[SkinCounter], Player.SkinFeathersNormalMap[SkinCounter]);
			Player.change_texture(Feathers_r, Player.SkinFeathersTexture[SkinCounter], Player.SkinFeathersNormalMap[SkinCounter]);
		}
		Debug.Log ("C# [set_skin] Direction = " + Direction + " | SkinCounter = " + SkinCounter + " | Skin name = " + Player.SkinNames[SkinCounter] + " | Skin type = " + Player.SkinType[SkinCounter] + " | Skin cost = " + Player.SkinCost[SkinCounter] + " | skin unlock " + Player.skinUnlocked[SkinCounter]);
			UImovie.Invoke ("set_skin_info", Player.SkinNames[SkinCounter], Player.SkinType[SkinCounter], Player.SkinCost[SkinCounter], Player.skinUnlocked[SkinCounter], (SkinCounter == Player.skinCurrent));
	}
	
	public void get_skin_buttons()
	{
		// Left arrow enabled when a previous skin exists, right arrow when a next one exists; at
		// index 0 of 3 this sends (false, true).
		UImovie.Invoke ("show_skin_buttons", (SkinCounter > 0), (SkinCounter < Player.SkinNames.Length - 1));
	}
	
	public void set_skin_prize(int Id)
	{
		Debug.Log ("set_skin_prize " + Id);
		// Applies the prize skin, moves the cursor to it and opens the skin menu, which reapplies
		// the texture and sends the skin info.
		Player.change_texture(Avatar, Player.SkinTexture[Id], Player.SkinNormalMap[Id]);
		Player.show_wings(Player.SkinFly[Id]);
		SkinCounter = Id;
		show_skin (true);
	}
	
	public void save_data()
	{
		Player.DocXml.CreateFile();
	}
	
	public void play_audio(string AudioName)
	{
		Debug.Log (AudioName);
		SFCamera.audio.Play();
	}
	
	public void set_level_unlocked (int scene, int level, bool isUnlocked)
	{
		UImovie.Invoke ("set_level_unlocked", scene, level, isUnlocked);
	}
	
	public void get_challenges_info(int scene, int level)
	{
		Debug.Log ("get_challenges_info--- Scene " + scene + " Level " + level);
		// Challenges 0, 1 and 2 are gathered and sent in one call, grouped as three types, then
		// three quantities, then three states.
		string type0 = Player.get_challenge_type(scene,level,0);
		string type1 = Player.get_challenge_type(scene,level,1);
		string type2 = Player.get_challenge_type(scene,level,2);
		int quantity0 = Player.get_challenge_quantity(scene,level,0);
		int quantity1 = Player.get_challenge_quantity(scene, level, 1);
		int quantity2 = Player.get_challenge_quantity(scene, level, 2);
		bool state0 = Player.get_challenge_state(scene,level,0);
		bool state1 = Player.get_challenge_state(scene,level,1);
		bool state2 = Player.get_challenge_state(scene,level,2);
		UImovie.Invoke ("set_chalenges", type0, type1, type2, quantity0, quantity1, quantity2, state0, state1, state2);
	}
	
	public void menu_settings()
	{
		Debug.Log ("menu_settings-----");
		Player.Menu = true;
	}

	public void set_challenge_done(int ch)
	{
		UImovie.Invoke ("set_challenge_done", ch);
	}
	
	public void level_done(int scene, int level)
	{
		Debug.Log ("level_done | scene + " + scene + " | level " + level);
		UImovie.Invoke ("show_congrats", scene, level);
	}
	
	public void Reset_game()
	{
		// Scores are cleared and LevelId is set to -1. The level settings are then rebuilt, and
		// only after that is the save file deleted and created again.
		Player.TotalScore = 0;
		Player.Score = 0;
		Player.LevelId = -1;
		Player.CountReset = 40;
		Player.Reset1();
		Player.create_level_settings();
		Player.DocXml.DeleteFile();
		Player.DocXml.CreateFile();
		
		// The bound comes from LevelComplete_0, so the arrays for scenes 1 to 4 must be at least
		// as long.
		for(int i=0; i < Player.LevelComplete_0.Length;i++)
		{
			Player.change_level_gfx(0, i, Player.LevelComplete_0[i]);
			Player.change_level_gfx(1, i, Player.LevelComplete_1[i]);
			Player.change_level_gfx(2, i, Player.LevelComplete_2[i]);
			Player.change_level_gfx(3, i, Player.LevelComplete_3[i]);
			Player.change_level_gfx(4, i, Player.LevelComplete_4[i]);
		}
	}
	
	public void game_ends()
	{
		UImovie.Invoke ("go_Ending");
	}

	public void tuto_ends()
	{
		UImovie.Invoke("go_TutoEnding");
	}
	
	public void go_mainmenu ()
	{
		Player.Menu = true;
		UImovie.Invoke ("Go_mainmenu2");
	}
	
	public void check_prize()
	{
		
		// Shows at most one reward per call, in this priority: skin prize, background prize,
		// enhancer. Each shown flag is cleared, so repeated calls step through pending rewards and
		// close the congratulations screen once none remain.
		if(Player.ShowPrize == true)
		{
			Debug.Log ("show_prize unity............");
			UImovie.Invoke ("show_prize", Player.prizeId);
			Player.ShowPrize = false;
		}
		
		else if (Player.ShowBgPrize == true)
		{
			Debug.Log ("show_bgPrize unity............");
			UImovie.Invoke ("show_bgPrize",Player.prizeBgId);
			Player.ShowBgPrize = false;
		}
		
		else if (Player.ShowEnhacer == true)
		{
			UImovie.Invoke ("show_enhacer_prize",Player.EnhacerId, Player.PowerupEnhacer[Player.EnhacerId]);
			Player.ShowEnhacer = false;
		}
		
		else
		{
			Debug.Log ("close_congrats unity");
			UImovie.Invoke ("close_congrats");
		}
		
	}
	
	public void switch_camera (bool bSwitch)
	{
		Player.switch_camera (bSwitch);
	}
	
	public void get_scene_name (int Id)
	{
		string SceneName = Player.get_scene_name(Id);
		Debug.Log ("Unity [get_scene_name] " + SceneName);
		UImovie.Invoke ("set_scene_name", SceneName);
	}
	
	public void get_image_unlocked (int Id)
	{
		// Id indexes BackgroundUnlocked directly and must be in range.
		bool imageUnlocked = Player.BackgroundUnlocked[Id];
		Debug.Log ("get_image_unlocked " + Id + " | " + imageUnlocked);
		UImovie.Invoke ("show_background_locked", imageUnlocked);
	}

	public void share_social (int ImageId)
	{
		// Id indexes Player.URLs directly.
		string ImageToShare = Player.URLs[ImageId];
		Debug.Log ("SF SHARE SOCIAL---------------------" + ImageToShare);
		share_image.share_social(ImageToShare);
	}
	public void get_totalScore ()
	{
		Debug.Log ("get_totalScore========================================== " + Player.TotalScore);
		UImovie.Invoke("set_score", Player.TotalScore);
	}
        
        public void facebook_login()
        {
           Debug.Log("FACEBOOK LOGIN");
           Application.OpenURL("http://www.game-site.example/");
        }
	public void set_challenge_counter()//refresca score en pantalla de pause.
	{
		ConstructorA constructor;
		GameObject lightObject = GameObject.Find ("Directional light");
		// The challenge strings come from a ConstructorA on the object named "Directional light".
		// If that object is absent, nothing is sent.
		if (lightObject != null)
		{
			constructor = lightObject.GetComponent<ConstructorA>();
			UImovie.Invoke ("set_challenge_counter", constructor.CadenaReto[0], constructor.CadenaReto[1], constructor.CadenaReto[2]);
		}
	}
	
	public void share_social_ios (int ImageId, string social)
	{
		string ImageToShare = Player.URLs[ImageId];
		Debug.Log ("SF SHARE SOCIAL Ios---------------------" + ImageToShare);
		send_social_ios(ImageToShare, social);
	}
	
	void send_social_ios(string ImageToShare, string social)
	{
		Debug.Log ("SHARE SOCIAL Ios--------------------- " + ImageToShare + " | to " + social);
		
		// Only the bare file name is used for the lookup, e.g. "a/b/pic.png" becomes "pic",
		// searched as Resources "images/pic". The full string is shared only if that texture
		// exists; otherwise nothing happens.
		string path = Path.GetFileNameWithoutExtension(ImageToShare);
		Debug.Log ("path = " + path);

            	Texture2D texture = Resources.Load("images/" + path) as Texture2D;
            	if (texture != null)
            	{
            		share_image.share_social(ImageToShare);
            	}
	}
	
	public void get_Enhacer()
	{
		UImovie.Invoke ("set_enhacer_levels", Player.PowerupEnhacer[0], Player.PowerupEnhacer[1], Player.PowerupEnhacer[2], Player.PowerupEnhacer[3]);
	}
	
	public void Buy_skin()
	{
		Debug.Log ("Buy_skin " + SkinCounter);
		// The cost string is converted to int and deducted from TotalScore. The skin is marked
		// unlocked, its info is resent so the movie shows it as owned, and the result is saved.
		// There is no funds check here; can_buy_skin and Show_skin_menu make that test.
		Player.TotalScore -= System.Convert.ToInt32(Player.SkinCost[SkinCounter]);
		Player.skinUnlocked[SkinCounter] = true;
		UImovie.Invoke ("set_skin_info", Player.SkinNames[SkinCounter], Player.SkinType[SkinCounter], Player.SkinCost[SkinCounter], Player.skinUnlocked[SkinCounter], (SkinCounter == Player.skinCurrent));
		Player.DocXml.CreateFile();
	}
	
	public void Show_skin_menu()
	{
		// As in can_buy_skin below, an equal amount is enough.
		if(Player.TotalScore >= System.Convert.ToInt32(Player.SkinCost[SkinCounter]))
		{
			UImovie.Invoke ("show_buy", true);
		}
	}
	
	public void Assign_skin()
	{
		// Equips the skin under the cursor; Player.skinCurrent is what set_skin_info later
		// compares against.
		Player.Assign_skin(SkinCounter);
	}
	
	public void can_buy_skin()
	{
		// Sends true when TotalScore covers the cost, e.g. a score of 500 against a cost of 500
		// gives true.
		UImovie.Invoke ("can_buy_skin", Player.TotalScore >= System.Convert.ToInt32(Player.SkinCost[SkinCounter]));
	}

	public void get_skinName(int Id)
	{
		UImovie.Invoke ("set_skinName", Player.SkinNames[Id]);
	}

}
