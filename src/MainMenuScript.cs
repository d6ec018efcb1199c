/*
 * Draws a main menu with Unity's immediate-mode GUI. Start loads textures from Resources into the
 * inspector-assigned GUIStyles and builds LTRect layouts scaled from the screen size, which it
 * reads once. OnGUI runs on every GUI event: MapMenu first draws the title and the Play, Help and
 * Sound buttons, and then an exit dialog, loading overlay or help screen is drawn on top, chosen
 * by the backKeyPressed, isLoading and help flags. MapMenu writes the local sound toggle into
 * GameControl's VolumeOn on every pass, and Update copies VolumeOn into AudioListener.pause each
 * frame, so the toggle ends up pausing or resuming all audio.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuScript : MonoBehaviour
{
	/// <summary>
	/// Screen size cached in Start; every layout rect built from w and h keeps that size even if
	/// the resolution changes later.
	/// </summary>
	private int w;
	private int h;

	public Texture BackgroundTexture;
	Texture HelpTexture;
	Texture AboutTex;
	Texture2D TitleTex;
	Texture LoadingTex;
	bool showAbout=false;
	public Texture HelpButtonTexture;
	public GUIStyle HelpButtonStyle ;

	public Texture OkButtonTexture;
	public GUIStyle OkButtonStyle ;

	public GUIStyle MainGUI;
	public GUIStyle AboutMoreAppsStyle;
	public GUIStyle BackButtonStyle;
	public GUIStyle PlayBtnStyle  ;
	public GUIStyle RateBtnStyle  ;
	public GUIStyle MoreAppsStyle ;
	public GUIStyle SoundBtnStyle;
	bool firstStart = true;
	bool isLoading = false;

	LTRect AboutWindowRect ;
	LTRect LevelButton ;
	LTRect SoundBtnRect ;
	LTRect TitleRect ;

	LTRect PlayBtnRect ;
	LTRect AboutBtnRect ;
	LTRect RateBtnRect ;
	LTRect MoreAppsBtnRect ;
	LTRect HelpBtnRect ;
	LTRect ExitBtnRect ;
	Texture SoundOn;
	Texture SoundOff;
	public bool sound = false;
	public bool backKeyPressed = false;

	public GUIStyle exit_bg;
	public GUIStyle exit_no;
	public GUIStyle exit_yes;

		public	float rotationangle=0;
		public	bool help = false;
		[NonSerialized]
		public static bool isMenuAds=true;

		public virtual void		Start ()
		{

		// The GUIStyle fields are expected to be assigned in the inspector; Start only swaps their
		// background textures, so each must already exist.
		PlayerPrefs.SetInt("banner",0);
		new WaitForSeconds(1);
		PlayerPrefs.SetInt("unity",1);
		Time.timeScale = 1;
			help = false;
			backKeyPressed  = false;
		w = Screen.width ;
		h = Screen.height ;
		// Sound starts on every time, so the first MapMenu pass sets VolumeOn to true whatever it
		// was before.
		sound = true;
		AboutTex  = Resources.Load ("aboutus") as Texture;
		TitleTex = Resources.Load ("Title") as Texture2D;
		LoadingTex = Resources.Load ("LoadingBg") as Texture;

			SoundOn = Resources.Load ("btnSound") as Texture;
		SoundOff =  Resources.Load ("btnSoundPressed") as Texture;

		AboutMoreAppsStyle.normal.background = Resources.Load	("moreApps")as Texture2D;
		AboutMoreAppsStyle.hover.background =Resources.Load	("moreAppsPressed")as Texture2D;
		AboutMoreAppsStyle.active.background = Resources.Load	("moreAppsPressed")as Texture2D;

		BackButtonStyle.normal.background = Resources.Load	("BackOff") as Texture2D;
		BackButtonStyle.hover.background =Resources.Load("BackOn") as Texture2D;
		BackButtonStyle.active.background =Resources.Load("BackOn") as Texture2D;

		HelpButtonStyle.normal.background = Resources.Load ("help_btn") as Texture2D;
		HelpButtonStyle.hover.background = Resources.Load ("help_btn_hov") as Texture2D;
		HelpButtonStyle.active.background = Resources.Load ("help_btn_hov") as Texture2D;

		OkButtonStyle.normal.background = Resources.Load ("ok_button") as Texture2D;
		OkButtonStyle.hover.background = Resources.Load ("ok_button_hov") as Texture2D;
		OkButtonStyle.active.background = Resources.Load ("ok_button_hov") as Texture2D;


		PlayBtnStyle.normal.background = Resources.Load("btnPlay") as Texture2D;
			PlayBtnStyle.hover.background = Resources.Load("btnPlayPressed") as Texture2D;
			PlayBtnStyle.active.background = Resources.Load("btnPlayPressed") as Texture2D;

			RateBtnStyle.normal.background = Resources.Load("btnRate") as Texture2D;
			RateBtnStyle.hover.background = Resources.Load("btnRatePressed") as Texture2D;
			RateBtnStyle.active.background = Resources.Load("btnRatePressed") as Texture2D;

			MoreAppsStyle.normal.background = Resources.Load("moregames_btn") as Texture2D;
			MoreAppsStyle.hover.background = Resources.Load("moregames_hov_btn") as Texture2D;
			MoreAppsStyle.active.background = Resources.Load("moregames_hov_btn") as Texture2D;

		SoundBtnStyle.normal.background = Resources.Load("btnSound") as Texture2D;


		HelpTexture = Resources.Load("help_final") as Texture2D;
		// Example on a 1280x720 screen: LevelButton sits at (76.8, 288) and is 640x640, because
		// both its width and height are taken from the screen width.
		AboutWindowRect = new LTRect(0,0,w,h);
			LevelButton = new LTRect (0.06f*w , 0.4f*h, 0.5f*w, 0.5f*w);
			SoundBtnRect = new LTRect (0.9f*w , 0.03f*h, 0.06f*w, 0.05f*w);
			TitleRect = new LTRect (0.47f*w,0.26f*h,0.5f*w,0.4f*h);
			// Anchored from the bottom edge: y is h minus 0.07 of the width, so the button stays
			// near the lower left corner.
			AboutBtnRect = new LTRect ( 0.01f*w  , h-0.07f*w,0.06f*w, 0.06f*w);

		exit_bg.normal.background = (Texture2D)Resources.Load("exit-bg");
		exit_no.normal.background = (Texture2D)Resources.Load("exit-cancel-off");
		exit_no.active.background = (Texture2D)Resources.Load("exit-cancel-on");
		exit_yes.normal.background = (Texture2D)Resources.Load("exit-yes-off");
		exit_yes.active.background = (Texture2D)Resources.Load("exit-yes-on");


		}
	public  virtual void 	OnGUI ()
		{
		
		MapMenu ();
		

		// Escape and the exit dialog are only handled while the help screen is hidden, so pressing
		// Escape on the help screen does nothing.
		if(!help)
		{
		if ((Input.GetKeyDown(KeyCode.Escape)) )
		{
			backKeyPressed = true;
		}
		if(backKeyPressed)
		{

			PlayerPrefs.SetInt("ad",0);
			GUI.Label(new Rect (0, 0, w, h),string.Empty,exit_bg );
			if(GUI.Button(new Rect(0.16f*w, 0.86f*h,0.25f*w,0.125f*h), "",exit_yes ))
			{
				Application.Quit();
			}
			if(GUI.Button(new Rect(0.6f*w, 0.86f*h,0.25f*w,0.125f*h), "",exit_no))
			{
				backKeyPressed=false;
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");

			}
			// Returning here skips the loading overlay and help screen while the exit dialog is
			// up.
			return;
			}
		}

		// isLoading is set by the Play button, so this overlay and the audio pause last for every
		// GUI pass until the new scene replaces this one.
		if ( isLoading )
		{
			AudioListener.pause = true;
			ShowLoading();
		}		
		if(help)
		{

			// The OK texture is drawn first, and a button with OkButtonStyle on the same rect then
			// takes the click that closes help.
			GUI.DrawTexture (new Rect (0, 0 ,Screen.width ,Screen.height),HelpTexture);
			GUI.DrawTexture (new Rect ( 0.4f*Screen.width, Screen.height*0.87f, Screen.width*0.15f, Screen.width*0.08f), OkButtonTexture);

			if(GUI.Button ( new Rect ( 0.4f*Screen.width, Screen.height*0.87f, Screen.width*0.15f, Screen.width*0.08f), "",  OkButtonStyle)) {
				help=false;
			}

		}


		}



		public	 virtual void Update()
		{
				// Runs every frame, so AudioListener.pause always follows the flag that MapMenu
				// last wrote.
				if(!GameControl.GetInstance().VolumeOn)
					AudioListener.pause = true;
				else
					AudioListener.pause = false;
			}

	public	 virtual void 	MapMenu ()
		{

			// Group rects below are relative to LevelButton's origin. With a 640x640 group, Play
			// is at (160, 0) and 160x76.8, the sound toggle is at y 105.6, and Help is at y 211.2.
			GUI.DrawTexture(TitleRect.rect,TitleTex);

			float wid;
			float hei;	
			Color temp = GUI.color;
			// Forces full opacity so the buttons are never drawn faded by a GUI.color left over
			// from an earlier draw.
			temp.a = 1;
			GUI.color=temp;
		GUI.BeginGroup(LevelButton.rect);
			wid = LevelButton.rect.width;
			hei = LevelButton.rect.height;
			PlayBtnRect = new LTRect (0.25f*wid, 0f, 0.25f*wid ,0.12f*hei);
			HelpBtnRect = new LTRect (0.25f*wid ,0.33f*hei ,0.25f*wid ,0.15f*hei);
		RateBtnRect = new LTRect  (0.25f*wid ,0.165f*hei ,0.25f*wid ,0.15f*hei);



			if(GUI.Button(PlayBtnRect.rect,"",PlayBtnStyle))
			{
				isLoading = true;
				// Loads the scene at build index 1; isLoading is set just before so the overlay
				// shows while the load is pending.
				Application.LoadLevel(1);
			}
		if(GUI.Button ( HelpBtnRect.rect, "",  HelpButtonStyle)) {
				help = true;
				}
			// Applies the toggle to the shared volume flag and the icon on every pass, so a click
			// only changes them on the next pass.
			if(sound)
			{
				SoundBtnStyle.normal.background = SoundOn as Texture2D;
				GameControl.GetInstance().VolumeOn = true;
			}
			else 
			{
				SoundBtnStyle.normal.background = SoundOff as Texture2D;
				GameControl.GetInstance().VolumeOn = false;
			}
		// The sound toggle is placed in RateBtnRect and drawn with SoundBtnStyle.
		if(GUI.Button ( RateBtnRect.rect, "",  SoundBtnStyle)) {
				if(sound)
					sound=false;
				else
					sound=true;
			}
		
		GUI.EndGroup();




		}
	public	 virtual void 	loadDisplayAd ()
		{
		}
	
	public	 virtual void ShowLoading()
		{
				
				GUI.DrawTexture(new Rect(0,0,w,h),LoadingTex);
				MainGUI.fontSize = GameControl.GetFontSize(10);
				MainGUI.normal.textColor = Color.white;
				MainGUI.alignment = TextAnchor.MiddleCenter;
				// Centres a 0.5w by 0.1w label: x is 0.25w, and y is half the height minus half
				// the label height.
				GUI.Label(new Rect (0.5f*w - 0.5f*w*0.5f, 0.5f*h - 0.1f*w*0.5f,         0.5f*w, 0.1f*w),"Loading...",MainGUI);
		}


}
