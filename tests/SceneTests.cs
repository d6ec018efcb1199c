// What each script does in its scene, through the example's host and the stand-in's player loop.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time, as the assembly attribute above sets, because Engine, PlayerPrefs and
/// the game's statics are shared by every run in the process.
/// </summary>
public class SceneTests
{
	const string StorePage = "open URL https://play.google.com/store/apps/details?id=com.example.game3d";
	const string DeveloperPage = "open URL https://play.google.com/store/apps/developer?id=Example+Developer";

	[Fact]
	public void MainMenu_plays_rates_mutes_and_quits()
	{
		// Clicks run in order, one frame each, and LoadLevel only records, so after level 1 loads
		// the menu still takes the rate and sound clicks; Load is called last and gives the two
		// activity indicator lines.
		var menu = Host.Run("MainMenu", "click", "150", "240", "click", "220", "380", "click", "90", "380", "call", "Load");
		Assert.Equal(new[] { "load level 1", StorePage, "activity indicator style Large", "activity indicator started" }, Engine.Effects);
		Assert.Equal(1, PlayerPrefs.GetInt("soundStatus"));
		Assert.True(menu.audio.mute);
		// A soundStatus of 1 at start mutes the menu with no click.
		Assert.True(Host.Run("MainMenu", "pref", "soundStatus", "1").audio.mute);
		// Behind the quit dialog Play does nothing; No closes the dialog, Yes quits.
		Host.Run("MainMenu", "key", "Escape", "click", "150", "240", "click", "520", "290", "click", "150", "240", "key", "Escape", "click", "260", "300");
		Assert.Equal(new[] { "load level 1", "quit" }, Engine.Effects);
	}

	[Fact]
	public void MainMenuScript_loads_shows_help_mutes_and_exits()
	{
		// (200, 210) loads level 1 and draws the Loading label; the run also leaves banner at 0
		// and unity at 1.
		Host.Run("MainMenuScript", "click", "200", "210");
		Assert.Equal(new[] { "load level 1" }, Engine.Effects);
		Assert.Contains("label MainGUI [none] \"Loading...\" at (200, 200, 400, 80)", Engine.Drawn);
		Assert.Equal(0, PlayerPrefs.GetInt("banner", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("unity"));
		// (200, 350) opens help, and in the next run (380, 450) closes it again.
		var menu = (MainMenuScript)Host.Run("MainMenuScript", "click", "200", "350");
		Assert.True(menu.help);
		Assert.False(((MainMenuScript)Host.Run("MainMenuScript", "click", "200", "350", "click", "380", "450")).help);
		// (200, 290) turns the volume off, and AudioListener.pause is set by the end of the two
		// frames that follow.
		Host.Run("MainMenuScript", "click", "200", "290", "frames", "2");
		Assert.False(GameControl.GetInstance().VolumeOn);
		Assert.True(AudioListener.pause);
		// Escape, then (580, 440), opens the developer page; Escape again, then (220, 440), quits;
		// the ad pref is 0 by the end.
		Host.Run("MainMenuScript", "key", "Escape", "click", "580", "440", "key", "Escape", "click", "220", "440");
		Assert.Equal(new[] { DeveloperPage, "quit" }, Engine.Effects);
		Assert.Equal(0, PlayerPrefs.GetInt("ad", -1));
	}

	[Fact]
	public void MainSceenScript_starts_each_race_mode()
	{
		// (100, 300) opens race mode and (600, 288) starts the knockout race on Track1Scene.
		Host.Run("MainSceenScript", "click", "100", "300", "click", "600", "288");
		Assert.Equal(new[] { "load level Track1Scene" }, Engine.Effects);
		Assert.Equal(1, PlayerPrefs.GetInt("Knockout"));
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
		// With Level2 at 3, the level click stores that value as Level2Selected and sets World to
		// 2.
		Host.Run("MainSceenScript", "pref", "Level2", "3", "click", "100", "300", "click", "200", "288", "click", "400", "288", "click", "600", "288");
		Assert.Equal(new[] { "load level Track2Scene" }, Engine.Effects);
		Assert.Equal(2, PlayerPrefs.GetInt("World"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level2Selected"));
		Host.Run("MainSceenScript", "click", "100", "300", "click", "400", "288", "click", "400", "288");
		Assert.Equal(new[] { "load level Track2Scene" }, Engine.Effects);
		Assert.Equal(2, PlayerPrefs.GetInt("Knockout"));
		// The two clicks open the developer page and set SoundOff to 1, leaving the bike's audio
		// stopped; a SoundOff of 1 at start stops it too.
		var screen = (MainSceenScript)Host.Run("MainSceenScript", "click", "100", "370", "click", "80", "440");
		Assert.Equal(new[] { DeveloperPage }, Engine.Effects);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
		Assert.False(screen.bike.audio.isPlaying);
		Assert.False(((MainSceenScript)Host.Run("MainSceenScript", "pref", "SoundOff", "1")).bike.audio.isPlaying);
	}

	[Fact]
	public void CitySelection_old_loads_each_open_track()
	{
		// GUI.turn is cleared before each OnGUI call, so the 2° is what the last frame's call
		// turned, not a sum over frames.
		Host.Run("CitySelection_old", "click", "270", "200", "frames", "2");
		Assert.Equal(new[] { "load level 2 in the background" }, Engine.Effects);
		Assert.Contains("texture loadingTexture at (360, 200, 80, 80) turned 2°", Engine.Drawn);
		Assert.Equal(1, PlayerPrefs.GetInt("Track2"));
		Host.Run("CitySelection_old", "click", "550", "200");
		Assert.Equal(1, PlayerPrefs.GetInt("currentTrack"));
		Host.Run("CitySelection_old", "click", "270", "360");
		Assert.Equal(2, PlayerPrefs.GetInt("currentTrack"));
		Host.Run("CitySelection_old", "click", "100", "400");
		Assert.Equal(new[] { "load level 0 in the background" }, Engine.Effects);
		Assert.True(Host.Run("CitySelection_old", "pref", "musicStatus", "1").audio.mute);
	}

	[Fact]
	public void NitroBoost_is_collected_when_the_car_drives_to_it()
	{
		// 100 frames bring the car into reach; after the pickup the boost's object is switched
		// off.
		var boost = Host.Run("NitroBoost", "axis", "Horizontal", "-1", "frames", "100");
		Assert.True(GameControl.NosCollected);
		Assert.Equal(0, GameGUI.GetInstance().nitroLeft);
		Assert.False(boost.gameObject.active);
		// Reset is called after the frames, so Collected ends false.
		Host.Run("NitroBoost", "axis", "Horizontal", "-1", "frames", "100", "call", "Reset");
		Assert.False(NitroBoost.Collected);
		// This call comes before any frame, so DestroyObject runs before Awake and Start.
		Assert.False(Host.Run("NitroBoost", "call", "DestroyObject").gameObject.active);
	}

	[Fact]
	public void WindWave_drifts_the_wave_offsets()
	{
		// The Host starts the vector at (0, 0, 0, 1); over 10 frames x may grow and y may shrink
		// by at most 10 × 0.1 × 0.02 = 0.02, while z and w stay as they were.
		var wave = Host.Run("WindWave", "frames", "10").renderer.material.GetVector("_WaveAndDistance");
		Assert.InRange(wave.x, 0, 10 * 0.1f * Time.deltaTime);
		Assert.InRange(wave.y, -10 * 0.1f * Time.deltaTime, 0);
		Assert.Equal(new Vector4(wave.x, wave.y, 0, 1), wave);
	}

	[Fact]
	public void move_follows_the_axes()
	{
		// 10 frames of 0.02 s are 0.2 s with both axes at 1; x ends at -0.6 and y at 0.3, checked
		// to 4 decimal places.
		var position = Host.Run("move", "axis", "Horizontal", "1", "axis", "Vertical", "1", "frames", "10").transform.position;
		Assert.Equal(-0.6f, position.x, 4);
		Assert.Equal(0.3f, position.y, 4);
	}

	[Fact]
	public void myad_gives_one_ad_a_request()
	{
		Host.Run("myad", "frames", "2");
		Assert.Equal(new[] { "ad: hide banner", "ad: show interstitial" }, Engine.Effects);
		// With every request pref at 1, the ads are served in this order and the five request keys
		// go back to 0.
		Host.Run("myad", "pref", "bannerHide", "1", "pref", "ad", "1", "pref", "banner", "1", "pref", "pause", "1", "pref", "fail", "1", "pref", "complete", "1", "pref", "unity", "1", "frames", "2");
		Assert.Equal(new[] { "ad: hide banner", "ad: show Heyzap ad", "ad: show interstitial", "ad: show interstitial", "ad: show Unity ad" }, Engine.Effects);
		Assert.All(new[] { "banner", "pause", "fail", "complete", "unity" }, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
	}
}
