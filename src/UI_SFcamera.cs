/*
 * Unity camera component that owns the single HUD movie. Each Update calls CreateUI, which builds
 * the UI_Csharp_to_SF movie only while the static FlashMovie is null, and then lets the base
 * camera update.
 */
using UnityEngine;
using System.Collections;
using Scaleform;

public class UI_SFcamera : SFCamera {
	
	public UI_SFcamera ()
	{
		
	}
	public	static	bool cret = false;
	public static UI_Csharp_to_SF FlashMovie = null; 
    
    public	IEnumerator	Start ()
	{
		Debug.Log("Start Scaleform ANDROID");
		SFCamera.SF_SetKey ("YOUR_SCALEFORM_LICENSE_KEY");
		DontDestroyOnLoad (transform.gameObject);
		return base.Start ();
	}

	void Update ()
	{
		CreateUI();

		base.Update ();			
		if(cret)
		{
			cret = false;
			gameObject.SetActive(true);
		}
	}
	private void CreateUI ()
	{
		if (FlashMovie == null)
		{
			Debug.Log ("CreateUI ===");
			SFMovieCreationParams cp = SFCamera.CreateMovieCreationParams ("HUD_xico.swf", 1);
			cp.TheScaleModeType = ScaleModeType.SM_ExactFit;
			FlashMovie = new UI_Csharp_to_SF (this, SFMgr,cp);
			// Height is the screen width times 1.7786459, truncated, e.g. 600 wide gives 1067.
			int MaxHeight =(int) (Screen.width * 1.7786459f);
			FlashMovie.SetViewport (0, 0, Screen.width, MaxHeight);
		}
	}
}
