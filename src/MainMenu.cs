/*
 * Draws a full-screen main menu on every GUI pass: a title, a button that loads scene 1, a
 * store-page button, and a sound toggle. The sound choice is kept in PlayerPrefs under
 * "soundStatus", where 0 means sound on and 1 means muted. Pressing Escape turns on a quit overlay
 * that replaces the menu and offers to quit the application or close the overlay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public Texture bgImage;
	public Texture helpTexture;
	public Texture leftArrowTexture;
	public Texture rightArrowTexture;
	public Texture doneTexture;
	public Texture aboutFrameTexture;
	public Texture aboutTexture;
	public Texture closeAbout;
	public Texture tryTexture;
	public Texture title ;
	public Texture texQuit;
	public Texture[] musicTexture;
	public Texture[] soundTexture;
	private bool aboutStatus;
	private bool helpStatus;
	private bool isQuit;
	private float aboutY;
	private GUIStyle emptyStyle;
	public GUISkin mySkin;
	public virtual void Awake (){
		// Unpauses global audio, then reapplies the saved mute setting to this object's
		// AudioSource. A missing key reads as 0, so sound starts on.
		AudioListener.pause = false;
		if(PlayerPrefs.GetInt("soundStatus") == 1)
			audio.mute = true;
	}
	public virtual void Start (){
		helpStatus = false;
		aboutStatus = false;
		isQuit = false;
		aboutY = 0;
		emptyStyle = new GUIStyle();
	}
	public virtual void Update (){
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape closes help first if it is open. Otherwise it flips the quit overlay, so a
			// second press hides the overlay again.
			if(helpStatus){
				helpStatus = false;
			}
			else{
				isQuit = !isQuit;	
			}
		}
	}
	public virtual void OnGUI (){
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bgImage);
		if(!isQuit){
			GUI.DrawTexture(new Rect(Screen.width*0.01f, Screen.height*0.05f, Screen.width*0.4f, Screen.height*0.3f), title);
			
			// Button heights scale with Screen.width so the buttons keep their shape on any
			// screen.
			if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.39f, Screen.width*0.22f, Screen.width *0.15f),string.Empty,mySkin.customStyles[0]))
			    Application.LoadLevel(1);
			// The top edge is measured up from the bottom edge. On a 1920x1080 screen this gives y
			// = 1080 - 326.4 = 753.6.
			if(GUI.Button(new Rect(Screen.width*0.2f, Screen.height-Screen.width*0.17f, Screen.width*0.15f, Screen.width *0.1f),string.Empty,mySkin.customStyles[1]))
			    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3d");
			
			// The saved value indexes soundTexture directly, so the array needs entries at 0 and
			// 1.
			GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height-Screen.width*0.17f, Screen.width*0.13f, Screen.width *0.1f),soundTexture[PlayerPrefs.GetInt("soundStatus")]);
			// The empty style draws nothing, so this button turns the icon above into the
			// clickable toggle.
			if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height-Screen.width*0.17f, Screen.width*0.13f, Screen.width *0.1f),string.Empty,emptyStyle)){
				if(PlayerPrefs.GetInt("soundStatus") == 0){
					PlayerPrefs.SetInt("soundStatus", 1);
					audio.mute = true;
				}
				else{
					PlayerPrefs.SetInt("soundStatus", 0);
					audio.mute = false;
				}
			}
	
		}
		if(isQuit){
			GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.3f, Screen.width*0.5f, Screen.height*0.421f),texQuit);
			if(GUI.Button(new Rect(Screen.width*0.26f, Screen.height*0.3f+Screen.height*0.28f, (Screen.height*0.5f)*0.5f, (Screen.height*0.5f)*0.26f),"   ",mySkin.customStyles[3])){
				Application.Quit();
			}
			if(GUI.Button(new Rect(Screen.width*0.26f+(Screen.width*0.67f)*0.5f, Screen.height*0.3f+Screen.height*0.28f, (Screen.height*0.5f)*0.4f, (Screen.height*0.5f)*0.1f),"   ",mySkin.customStyles[3])){
				isQuit = false;
			}
		}
	}
	public virtual IEnumerator  Load (){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	public virtual void Main (){}
}
