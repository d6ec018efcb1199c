/*
 * Draws a full-screen city selection menu with Unity's immediate-mode GUI: OnGUI calls Display for
 * every GUI event. A back button and four city tiles are each drawn as a texture with an invisible
 * button laid over the same rectangle. Clicking one writes PlayerPrefs keys and starts an async
 * scene load. Tiles two to four are gated by the "Track1" to "Track3" prefs. Start writes 1 to
 * "Track1" and "Track2", so those two tiles are open on every visit.
 */
using UnityEngine;

[System.Serializable]
public class CitySelection_old : MonoBehaviour {


    /// <summary>
    /// Display reads indices 0 to 3, so this array needs at least four entries.
    /// </summary>
    public Texture[] citiesTexture;
    public Texture leftArrowTexture;
    public Texture rightArrowTexture;
    public Texture continueTexture;
    public Texture backTexture;
    public Texture backGroundTexture;
    public Texture lockTexture;
    public Texture loadingTexture;

    private float bubbleEffect = 0;
    private bool ZoomIn;
    private int trackIndex = 0;

    private GUIStyle emptyStyle;

    private bool showLoading = false;
    /// <summary>
    /// Angle in degrees, raised by one on each OnGUI call while loading, so the spin speed follows
    /// the GUI event rate rather than time.
    /// </summary>
    private int rotatePin;

    // Use this for initialization
    void Awake()
    {
        // A missing "musicStatus" key reads as 0, which leaves the AudioSource unmuted.
        AudioListener.pause = false;
        if (PlayerPrefs.GetInt("musicStatus", 0) == 1)
            GetComponent<AudioSource>().mute = true;
    }
    void Start () {
        rotatePin = 0;
        showLoading = false;
        ZoomIn = false;
        trackIndex = 0;
        bubbleEffect = 0;
	
    emptyStyle = new GUIStyle(); //for empty button.
        // Bug in Iphone -Fix
        PlayerPrefs.SetInt("currentTrack", 0);
        PlayerPrefs.Save();

        //Fix for testing
        PlayerPrefs.SetInt("Track1", 1);
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("Track2", 1);
        PlayerPrefs.Save();


    }
	
	// Update is called once per frame
	void Update () {
	    
	}
    void OnGUI() {
        Display();
    }

    public virtual void Display() {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backGroundTexture);
        
GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.1f), backTexture);
  

     // emptyStyle makes the button invisible, so its rectangle must match the texture drawn above
     // it.
     if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.1f), "", emptyStyle)){
PlayerPrefs.SetInt("currentTrack", 0);
PlayerPrefs.Save();
showLoading = true;
          Application.LoadLevelAsync(0);
      }

      GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.27f, Screen.width * 0.28f, Screen.height * 0.30f), citiesTexture[0]);

       // The first tile has no lock check and does not write "currentTrack", which keeps the 0
       // written in Start or by the back button.
       if(GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.27f, Screen.width * 0.28f, Screen.height * 0.30f), "", emptyStyle)){
           PlayerPrefs.SetInt("bannerHide",0);
          showLoading = true;
          Application.LoadLevelAsync(2);
      }


      GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.27f, Screen.width * 0.28f, Screen.height * 0.30f), citiesTexture[1]);
      // Any value below 1, including a missing key, shows the padlock.
      if(PlayerPrefs.GetInt("Track1") < 1)
      GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.27f, Screen.width * 0.28f, Screen.height * 0.30f), lockTexture);

     // Here GUI.Button runs before the prefs check, so a locked tile still takes the click but
     // does nothing.
     if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.27f, Screen.width * 0.28f, Screen.height * 0.30f), "", emptyStyle)&& PlayerPrefs.GetInt("Track1") == 1){
          PlayerPrefs.SetInt("bannerHide",0);
          showLoading = true;
          Application.LoadLevelAsync(3);
          PlayerPrefs.SetInt("currentTrack", 1);
PlayerPrefs.Save();
      }



      GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.28f, Screen.height * 0.30f), citiesTexture[2]);
      if(PlayerPrefs.GetInt("Track2") < 1)
      GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.28f, Screen.height * 0.30f), lockTexture);

    if(GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.28f, Screen.height * 0.30f), "", emptyStyle)&& PlayerPrefs.GetInt("Track2") == 1 ){
          PlayerPrefs.SetInt("bannerHide",0);
          showLoading = true;
          Application.LoadLevelAsync(4);
          PlayerPrefs.SetInt("currentTrack", 2);
PlayerPrefs.Save();
      }



      GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.6f, Screen.width * 0.28f, Screen.height * 0.30f), citiesTexture[3]);
          if(PlayerPrefs.GetInt("Track3") < 1)
      GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.6f, Screen.width * 0.28f, Screen.height * 0.30f), lockTexture);

      // With the prefs check first, a locked fourth tile gets no button at all.
      if(PlayerPrefs.GetInt("Track3") == 1 && (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.6f, Screen.width * 0.28f, Screen.height * 0.30f), "", emptyStyle))){
          PlayerPrefs.SetInt("bannerHide",0);
          showLoading = true;
          Application.LoadLevelAsync(5);
          PlayerPrefs.SetInt("currentTrack", 3);
PlayerPrefs.Save();
      }
      
        if (showLoading) {
            // The loading texture is drawn last because this rotation applies to everything drawn
            // after it. The square is 0.1 of the screen width and is centred on the pivot: x runs
            // from 0.45w to 0.55w, and y is centred on 0.5h.
            GUIUtility.RotateAroundPivot(rotatePin++,new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
            GUI.DrawTexture(new Rect(Screen.width * 0.45f , Screen.height * 0.5f - Screen.width * 0.05f, Screen.width * 0.1f, Screen.width *0.1f), loadingTexture); 
        }
    }
	public virtual void Main () {}
}
