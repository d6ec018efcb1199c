/*
 * Runs a menu as a small state machine made of the static flags mainSceen, raceMode, world and
 * level, plus QuitMenu. OnGUI draws whichever panels are set. Buttons move forward from main to
 * race mode to world to level, and Escape in Update steps back one panel. Before loading a scene
 * named "Track" + worldNo + "Scene", the choices are written to PlayerPrefs: Knockout,
 * KnockOutLevel, World and Level{world}Selected. Per-world progress in "Level1" to "Level3"
 * decides whether levels 2 and 3 are unlocked. The sound setting is kept in "SoundOff" and drives
 * the bike's audio.
 */
using System;
using UnityEngine;

[Serializable]
public class MainSceenScript : MonoBehaviour
{
	public bool soundBool = true;
	public GameObject bike;
	
	/// <summary>
	/// These flags are static, so they outlive the scene; Awake resets them so a reloaded menu
	/// always opens on the main panel.
	/// </summary>
	[NonSerialized]
	public static bool world;
	[NonSerialized]
	public static bool level;
	[NonSerialized]
	public static bool mainSceen = true;
	[NonSerialized]
	public static bool raceMode;
	
	public GUIStyle play;
	public GUIStyle sound;
	public GUIStyle moreGames;
	
	
	public GUIStyle knockout;
	public GUIStyle singleRace;
	public GUIStyle beatTime;
	public GUIStyle speedCap;
	
	
	public GUIStyle world1;
	public GUIStyle world2;
	public GUIStyle world3;
     
     
	public GUIStyle level1;
	public GUIStyle level2;
	public GUIStyle level3;
    
    
	public GUIStyle levelMenu;
	public GUIStyle WorldMenu; 
	public GUIStyle RaceMenu; 
	public GUIStyle OverMenu; 
	public GUIStyle YesBtn;
	public GUIStyle NoBtn;
	public Texture2D loading;
	public bool loadingBool;
	public bool QuitMenu;
	public Texture2D Title;
       
	/// <summary>
	/// worldNo stays 0 until a world button is pressed.
	/// </summary>
	public int levelNo;
	public int worldNo;
	//Advertisements
	
	public bool isMenuAds = true;

	public virtual void Start () 
	{
		
		loadingBool		   = false;
		// Seeds each world's progress to 1, so level 1 is open and levels 2 and 3 start locked on
		// a fresh install.
		if(PlayerPrefs.GetInt("Level1") <= 0)
		 	PlayerPrefs.SetInt("Level1", 1);
		if(PlayerPrefs.GetInt("Level2") <= 0)
		 	PlayerPrefs.SetInt("Level2", 1);
		if(PlayerPrefs.GetInt("Level3") <= 0)
		 	PlayerPrefs.SetInt("Level3", 1);
	
		Title = (Texture2D)Resources.Load("title");
		// isMenuAds is an instance field, so loadDisplayAd runs once for each Start of this
		// component.
		if(isMenuAds)
		{
			loadDisplayAd();
			isMenuAds = false;
		}
	}

	public virtual void Awake () 
	{
	
		world							= false ;
		level							= false ;
		mainSceen						= true;
		raceMode						= false;
		// A missing key reads as 0, so sound is on by default. The bike object must have an audio
		// component, because it is played or paused here.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		 {
			soundBool = true;
			sound.normal.background = (Texture2D)Resources.Load("soundOn");
			bike.audio.Play();
		 }
		else
		{
			soundBool = false;
			bike.audio.Pause();
			sound.normal.background = (Texture2D)Resources.Load("soundOff");
		}
	}

	public virtual void Update ()
	{
	
		// The checks run in the order main, race, world, level, and each Escape step back sets a
		// flag that was already checked. Example: from level, level turns off and world turns on
		// after the world check has passed, so one press moves back only one panel.
		if(Input.GetKeyDown(KeyCode.Escape) && (mainSceen))
			QuitMenu = !QuitMenu;
		
		if(Input.GetKeyDown(KeyCode.Escape) && raceMode)
		{
			mainSceen = true;
			raceMode  = false;
		}
		if(Input.GetKeyDown(KeyCode.Escape) &&  world)
		{
			raceMode = true;
			world = false;
		}
		if(Input.GetKeyDown(KeyCode.Escape) && level)
		{
			level = false;
			world = true;
		}
		

	
		// Progress is read for the current worldNo. Before a world is chosen the key is "Level0",
		// which is never seeded and reads 0, so both levels show as locked.
		if(PlayerPrefs.GetInt("Level"+worldNo) <= 1) 
				level2.normal.background = (Texture2D)Resources.Load("level 2locked");
		else 
				level2.normal.background = (Texture2D)Resources.Load("level2");
		if(PlayerPrefs.GetInt("Level"+worldNo) <= 2)
				 level3.normal.background = (Texture2D)Resources.Load("level-3-lock");
		else 
				level3.normal.background = (Texture2D)Resources.Load("level3");
		
	}


	public virtual void OnGUI () 
	{

		if(loadingBool==true)
		GUI.DrawTexture
		(new Rect(Screen.width - Screen.width*0.25f , Screen.height*0.9f , Screen.width*0.2f , Screen.height*0.05f) , loading );

		if(mainSceen)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.5f - Screen.width*0.4f , Screen.height*0.015f , Screen.width*0.8f , Screen.height*0.25f) , Title);

			// Play opens the race mode panel only; nothing is loaded yet.
			if(GUI.Button(new Rect(0,  Screen.height*0.6f - Screen.height*0.05f  , Screen.width*0.3f  , Screen.height*0.15f),"",play)) 
			{
				world				 = false;
				level				 = false;
				mainSceen			 = false;
				raceMode			 = true;	
			}
			
			if(GUI.Button(new Rect(0,  Screen.height*0.75f - Screen.height*0.05f  , Screen.width*0.25f  , Screen.height*0.15f),"",moreGames)) 
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
			}
			
			// Toggles the bike audio and stores the result, so Awake restores the same state next
			// time: 1 means off and 0 means on.
			if(GUI.Button(new Rect(0,  Screen.height*0.9f - Screen.height*0.05f , Screen.width*0.2f , Screen.height*0.15f),"",sound)) 
			{
				if(soundBool)
				{
					soundBool = false;
					bike.audio.Pause();
					sound.normal.background = (Texture2D)Resources.Load("soundOff");
					PlayerPrefs.SetInt("SoundOff" , 1);
				}  
				else
				{
					soundBool = true;
					bike.audio.Play();
					
					sound.normal.background = (Texture2D)Resources.Load("soundOn");
					PlayerPrefs.SetInt("SoundOff" , 0);
					
				}
			}
		}
		
		if(raceMode)
		{
				GUI.Box(new Rect(0.5f*Screen.width - Screen.width*0.425f, 0.5f*Screen.height - Screen.height*0.4f , Screen.width*0.85f , Screen.height*0.8f),"" , RaceMenu);
				// Knockout skips the world and level panels, sets Knockout to 1 and loads
				// Track1Scene directly.
				if(GUI.Button(new Rect(Screen.width*0.75f - Screen.width*0.125f ,  Screen.height*0.6f - Screen.height*0.125f , Screen.width*0.25f , Screen.height*0.25f),"" , knockout))
				{
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("Knockout" , 1);
					Application.LoadLevel("Track1Scene");
					// Set after the load call, so the loading texture is drawn in the GUI passes
					// that follow until the scene changes.
					loadingBool      = true;
				}
				
				// Single race (Knockout 0) and beat time (Knockout 2) both open the world panel;
				// the stored value decides what a world button does there.
				if(GUI.Button(new Rect(Screen.width*0.25f - Screen.width*0.125f ,  Screen.height*0.6f - Screen.height*0.125f , Screen.width*0.25f , Screen.height*0.25f),"" , singleRace))
				{
					world 				= true;
					level				= false;
					mainSceen			= false;
					raceMode			= false;
					PlayerPrefs.SetInt("KnockOutLevel", 0);
					PlayerPrefs.SetInt("Knockout" , 0);
				}
				if(GUI.Button(new Rect(Screen.width*0.5f - Screen.width*0.125f ,  Screen.height*0.6f - Screen.height*0.125f , Screen.width*0.25f , Screen.height*0.25f),"" , beatTime))
				{
					world 				= true;
					level				= false;
					mainSceen			= false;
					raceMode			= false;
					PlayerPrefs.SetInt("KnockOutLevel", 0);
					PlayerPrefs.SetInt("Knockout" , 2);
				}
		}
		
		if(world)
		{
			GUI.Box(new Rect(0.5f*Screen.width - Screen.width*0.425f ,0.5f*Screen.height - Screen.height*0.4f , Screen.width*0.85f , Screen.height*0.8f),"" , WorldMenu);
			
			if(GUI.Button(new Rect(Screen.width*0.25f - Screen.width*0.15f , Screen.height*0.6f - Screen.height*0.15f , Screen.width*0.3f , Screen.height*0.3f) , "",world1))
			{
				worldNo = 1;
				// Knockout 0 leads on to level selection; any other value loads the chosen world's
				// track straight away.
				if(PlayerPrefs.GetInt("Knockout") == 0)
				{
					world 				= false;
					level				= true;
				}
				else
				{
					Application.LoadLevel("Track"+worldNo+"Scene");
					loadingBool      = true;
				}
			}
			
			if(GUI.Button(new Rect(Screen.width*0.5f - Screen.width*0.15f , Screen.height*0.6f - Screen.height*0.15f , Screen.width*0.3f , Screen.height*0.3f) ,"", world2))
			{
				worldNo = 2;
				if(PlayerPrefs.GetInt("Knockout") == 0)
				{
					world 				= false;
					level				= true;
				}
				else
				{
					Application.LoadLevel("Track"+worldNo+"Scene");
					loadingBool      = true;
				}
			}
			
		   
		   if(GUI.Button(new Rect(Screen.width*0.75f - Screen.width*0.15f , Screen.height*0.6f - Screen.height*0.15f , Screen.width*0.3f , Screen.height*0.3f) ,"", world3))
		   {
				worldNo = 3;
				if(PlayerPrefs.GetInt("Knockout") == 0)
				{
					world 				= false;
					level				= true;
				}
				else
				{
					Application.LoadLevel("Track"+worldNo+"Scene");
					loadingBool      = true;
				}
			}
			
		}
		
		if(level) 
		{
			GUI.Box(new Rect(0.5f*Screen.width - Screen.width*0.425f , 0.5f*Screen.height - Screen.height*0.4f , Screen.width*0.85f , Screen.height*0.8f),"" , levelMenu);
			
			
			// Level 1 is always playable; the chosen world and level are stored for the track
			// scene to read.
			if(GUI.Button(new Rect(Screen.width*0.25f - Screen.width*0.15f , Screen.height*0.6f - Screen.height*0.15f , Screen.width*0.3f , Screen.height*0.3f) , "",level1))
			{
				
				levelNo = 1;
					PlayerPrefs.SetInt("World", worldNo);
                    PlayerPrefs.SetInt("Level"+worldNo+"Selected" , levelNo);
					Application.LoadLevel("Track"+worldNo+"Scene");
					loadingBool      = true;
				 
			}
			
			if(GUI.Button(new Rect(Screen.width*0.5f - Screen.width*0.15f , Screen.height*0.6f - Screen.height*0.15f , Screen.width*0.3f , Screen.height*0.3f) , "",level2))
			{
			
				levelNo = 2;
				// Level 2 needs progress above 1 for this world. Example: with "Level2" at 2 in
				// world 2, level 2 loads but level 3 stays locked.
				if(PlayerPrefs.GetInt("Level"+worldNo) > 1)
				{
					PlayerPrefs.SetInt("World", worldNo);
                    PlayerPrefs.SetInt("Level"+worldNo+"Selected" , levelNo);
					Application.LoadLevel("Track"+worldNo+"Scene");
					loadingBool      = true;
				 }
			}
			
			 if(GUI.Button(new Rect(Screen.width*0.75f - Screen.width*0.15f , Screen.height*0.6f - Screen.height*0.15f , Screen.width*0.3f , Screen.height*0.3f) , "",level3))
			 {
				
			
				levelNo = 3;
				if(PlayerPrefs.GetInt("Level"+worldNo) > 2)
				{
					PlayerPrefs.SetInt("World", worldNo);
                    PlayerPrefs.SetInt("Level"+worldNo+"Selected" , levelNo);
					Application.LoadLevel("Track"+worldNo+"Scene");
					loadingBool      = true;
				 }
			}
			 
			
		}
		
		
	 // Drawn last, so the quit dialog sits above any panel. Update only toggles it while the main
	 // panel is showing.
	 if(QuitMenu)
	 {
	 	GUI.Box (new Rect(0.5f * Screen.width - Screen.width/3, 0.5f * Screen.height - Screen.height/3 , Screen.width/1.5f , Screen.height/1.5f),"" ,OverMenu);
        
        if(GUI.Button(new Rect(Screen.width*0.35f - Screen.width*0.075f , Screen.height*0.55f , Screen.width*0.15f , Screen.height*0.09f) ,"", YesBtn)) 
		{ 
			Application.Quit(); 
		}
        if(GUI.Button(new Rect(Screen.width*0.65f - Screen.width*0.075f , Screen.height*0.55f , Screen.width*0.15f , Screen.height*0.09f) ,"" ,NoBtn))
		{
        
    		QuitMenu = false;
        }
        }
		
		
		
		
	}
	//Do Not Touch Below Methods////////
	public virtual void loadDisplayAd()	{}
	public virtual void Main()	{}

}
