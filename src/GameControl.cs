using UnityEngine;

/// <summary>
/// The game's settings shared by its screens: the player's car, the nitro pickup and the sound.
/// </summary>
public class GameControl {
	// Name of the player's car object, found by NitroBoost.
	public static string PlayerCar = "PlayerCar";
	public static bool NosCollected;
	static GameControl instance;
	public bool VolumeOn = true;

	public static GameControl GetInstance (){
		if(instance == null)
			instance = new GameControl();
		return instance;
	}

	// size is in hundredths of the screen height: 10 gives 48 pixels at 480 high.
	public static int GetFontSize (int size){
		return size * Screen.height / 100;
	}
}
