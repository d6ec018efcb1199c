/// <summary>
/// The race HUD. The scene sets how many nitro boosts are on the track; each one picked up counts down.
/// </summary>
public class GameGUI {
	static GameGUI instance;
	public int nitroLeft;

	public static GameGUI GetInstance (){
		if(instance == null)
			instance = new GameGUI();
		return instance;
	}

	public virtual void dec (){
		nitroLeft--;
	}
}
