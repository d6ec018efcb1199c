// The rules that the scenes rest on: locks, Escape going back one screen, reach.
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void Locked_levels_and_tracks_take_no_click()
	{
		// Without prefs the clicks reach the level screen, where level 2 is locked: (400, 288)
		// lies in its rect (280, 216, 240, 144), since 280 ≤ 400 < 520 and 216 ≤ 288 < 360, yet
		// nothing loads.
		Host.Run("MainSceenScript", "click", "100", "300", "click", "200", "288", "click", "400", "288", "click", "400", "288", "click", "600", "288");
		Assert.Empty(Engine.Effects);
		Assert.Contains("button level2 [level 2locked] at (280, 216, 240, 144)", Engine.Drawn);
		// With Level2 at 2, the same screen opens level 2 and makes exactly one load, while level
		// 3 still shows its lock.
		Host.Run("MainSceenScript", "pref", "Level2", "2", "click", "100", "300", "click", "200", "288", "click", "400", "288", "click", "600", "288", "click", "400", "288");
		Assert.Equal(new[] { "load level Track2Scene" }, Engine.Effects);
		Assert.Equal(2, PlayerPrefs.GetInt("Level2Selected"));
		Assert.Contains("button level3 [level-3-lock] at (480, 216, 240, 144)", Engine.Drawn);

		// (550, 360) falls in the lock's rect (440, 288, 224, 144), so without Track3 nothing
		// loads; with Track3 set, level 5 loads and currentTrack becomes 3.
		Host.Run("CitySelection_old", "click", "550", "360");
		Assert.Empty(Engine.Effects);
		Assert.Contains("texture lockTexture at (440, 288, 224, 144)", Engine.Drawn);
		Host.Run("CitySelection_old", "pref", "Track3", "1", "click", "550", "360");
		Assert.Equal(new[] { "load level 5 in the background" }, Engine.Effects);
		Assert.Equal(3, PlayerPrefs.GetInt("currentTrack"));
	}

	[Fact]
	public void Escape_goes_back_one_screen_at_a_time()
	{
		// The three clicks reach the level screen, and each Escape then steps back one flag:
		// level, world, race mode, main screen, then the quit dialog.
		var screen = (MainSceenScript)Host.Run("MainSceenScript", "click", "100", "300", "click", "200", "288", "click", "400", "288");
		Assert.True(MainSceenScript.level);
		Engine.Frame(key: KeyCode.Escape);
		Assert.True(MainSceenScript.world && !MainSceenScript.level);
		Engine.Frame(key: KeyCode.Escape);
		Assert.True(MainSceenScript.raceMode && !MainSceenScript.world);
		Engine.Frame(key: KeyCode.Escape);
		Assert.True(MainSceenScript.mainSceen && !MainSceenScript.raceMode && !screen.QuitMenu);
		Engine.Frame(key: KeyCode.Escape);
		Assert.True(screen.QuitMenu);
		// (520, 285) closes the dialog; after Escape opens it again, (280, 285) quits.
		Engine.Frame(click: new Vector2(520, 285));
		Assert.False(screen.QuitMenu);
		Engine.Frame(key: KeyCode.Escape);
		Engine.Frame(click: new Vector2(280, 285));
		Assert.Equal(new[] { "quit" }, Engine.Effects);

		// The help page ignores Escape.
		Assert.False(((MainMenuScript)Host.Run("MainMenuScript", "click", "200", "350", "key", "Escape")).backKeyPressed);
	}

	[Fact]
	public void Boost_waits_until_the_car_is_within_reach_on_x_and_z()
	{
		// 83 frames leave the boost uncollected; clearing the axes makes Input.GetAxis give 0 from
		// then on, before the car is placed by hand.
		Host.Run("NitroBoost", "axis", "Horizontal", "-1", "frames", "83");
		Assert.False(NitroBoost.Collected);
		var car = GameObject.Find(GameControl.PlayerCar).transform;
		Engine.Axes.Clear();
		// z -5.5 is out of reach, while z 4.5 with y at 10 is within it, so height is not checked.
		car.position = new Vector3(0, 0, -5.5f);
		Engine.Frame();
		Assert.False(GameControl.NosCollected);
		car.position = new Vector3(0, 10, 4.5f);
		Engine.Frame();
		Assert.True(GameControl.NosCollected);
		Assert.Equal(0, GameGUI.GetInstance().nitroLeft);
	}
}
