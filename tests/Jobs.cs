/*
 * The tests run the menu and Level 1 side by side, with console output captured so that ads, store
 * pages, scene loads and panel changes can be asserted as text. Each test gets a fresh menu, level
 * and ad object, but PlayerPrefs and the audio volume are static and keep their values between
 * tests, so tests that read the score set it first. Click sends handlers to both objects and
 * returns only what they printed. Frame runs one Update with the given keys held for just that
 * frame.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Jobs
{
	const string Store = "open https://play.google.com/store/apps/details?id=com.examplegames.app\n";
	StringWriter output = new();
	GameObject scene;
	MainMenu menu;
	PopWindows level;

	public Jobs()
	{
		Console.SetOut(output);
		// The field is static, so it is cleared to let the level built below become ins again.
		PopWindows.ins = null;
		Time.deltaTime = 1;
		new GameObject("Allads").AddComponent<Allads>();
		menu = Program.Build("MainMenu").GetComponent<MainMenu>();
		// The level is loaded by name first, as it would be in the game, so the current level name
		// and the active scene are set before it is built.
		MadLevel.LoadLevelByName("Level 1");
		scene = Program.Build("Level 1");
		level = scene.GetComponent<PopWindows>();
	}

	string Click(params string[] handlers)
	{
		// Output from the constructor stays until the first Click, which is why the ad test can
		// read it without clicking.
		output.GetStringBuilder().Clear();
		foreach (var handler in handlers)
		{
			// Each handler goes to both objects, and the one without that method ignores it.
			menu.gameObject.SendMessage(handler);
			scene.SendMessage(handler);
		}
		return output.ToString();
	}

	void Frame(params KeyCode[] keys)
	{
		Input.held.AddRange(keys);
		Click("Update");
		Input.held.Clear();
	}

	void AssertTimerStopped()
	{
		// With a step of 1, a running timer would move by one during this frame.
		var at = level.myTimer;
		Frame();
		Assert.Equal(at, level.myTimer);
	}

	[Fact]
	public void PlayShowsTheAdThenLevelSelect()
	{
		Assert.Equal("Chartboost ad\nscene LevelSelect\n", Click("Play"));
	}

	[Fact]
	public void StoreButtonsOpenThePages()
	{
		Assert.StartsWith("open https://play.google.com/store/apps/developer?", Click("MoreGames"));
		Assert.Equal(Store, Click("RateUs"));
		Assert.Equal(Store, Click("Rate"));
	}

	[Fact]
	public void SettingsSaveTheControlsAndClose()
	{
		foreach (var (handler, saved) in new[] { ("Steering", "Steer"), ("Tilt", "Tilt"), ("Touch", "Touch") })
		{
			Click("Settings");
			Assert.True(menu.settings.activeSelf);
			Click(handler);
			Assert.False(menu.settings.activeSelf);
			Assert.Equal(saved, PlayerPrefs.GetString("Controls"));
		}
		Click("Settings", "CloseSettings");
		Assert.False(menu.settings.activeSelf);
	}

	[Fact]
	public void ExitAsksForARatingThenConfirms()
	{
		Click("ExitBtn");
		Assert.True(menu.rate.activeSelf);
		Click("LaterRate");
		Assert.False(menu.rate.activeSelf);
		Assert.True(menu.exit.activeSelf);
		Click("NoExitBtn");
		Assert.False(menu.exit.activeSelf);
		Assert.Equal("quit\n", Click("YesExitBtn"));
	}

	[Fact]
	public void RateNowOpensTheStorePageWithoutTheExitConfirmation()
	{
		// NowRate opens the store page and closes the rating panel, and the exit panel stays
		// hidden.
		Assert.EndsWith(Store + "rate hidden\n", Click("ExitBtn", "NowRate"));
		Assert.False(menu.exit.activeSelf);
	}

	[Fact]
	public void VolumeTriggerMutesThenUnmutes()
	{
		var image = menu.Volume.GetComponent<Image>();
		Click("VolumeTrigger");
		Assert.Equal((0f, menu.VolOff), (AudioListener.volume, image.sprite));
		Click("VolumeTrigger");
		Assert.Equal((1f, menu.VolOn), (AudioListener.volume, image.sprite));
	}

	[Fact]
	public void EveryLevelStartShowsAnAdAndTheFirstIsIns()
	{
		Assert.Contains("AdMob ad\n", output.ToString());
		// A second level start still shows its ad but leaves ins on the first level.
		Program.Build("Level 1");
		Assert.Same(level, PopWindows.ins);
	}

	[Fact]
	public void EachFrameShowsTheTimerAndTheScore()
	{
		PlayerPrefs.SetInt("PlayerScore", 2400);
		// A single step of 125.7 seconds must show 2:05: 2 whole minutes, then 5 whole seconds
		// padded to two digits.
		Time.deltaTime = 125.7f;
		Frame();
		Assert.Equal(("2:05", "2400"), (level.TimerText.text, level.TotalScore.text));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void PauseOrEscapeHoldsTheTaxiUntilResume(bool escape)
	{
		var taxi = level.Taxi.GetComponent<Rigidbody>();
		if (escape)
			Frame(KeyCode.Escape);
		else
			Click("Pause");
		Assert.True(level.CanPause.activeSelf);
		Assert.Equal(RigidbodyConstraints.FreezeAll, taxi.constraints);
		AssertTimerStopped();
		Click("Resume");
		Frame();
		Assert.False(level.CanPause.activeSelf);
		Assert.Equal(RigidbodyConstraints.None, taxi.constraints);
		// One frame after resume gives 1, so no time was added while paused.
		Assert.Equal(1, level.myTimer);
	}

	[Fact]
	public void LevelUpAddsTheScoreAndStopsTheTimer()
	{
		PlayerPrefs.SetInt("PlayerScore", 2400);
		scene.SendMessage("LevelUp", true);
		// Starting from 2400, a level up must leave 3600, which is 1200 more.
		Assert.Equal(3600, PlayerPrefs.GetInt("PlayerScore"));
		Assert.True(level.CanLevelUp.activeSelf);
		AssertTimerStopped();
	}

	[Fact]
	public void LevelFailShowsItsPanelAndStopsTheTimer()
	{
		scene.SendMessage("LevelFail", true);
		Assert.True(level.CanLevelfail.activeSelf);
		AssertTimerStopped();
	}

	[Fact]
	public void FalseTriggersChangeNothing()
	{
		PlayerPrefs.SetInt("PlayerScore", 0);
		scene.SendMessage("LevelUp", false);
		scene.SendMessage("LevelFail", false);
		Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore"));
		Assert.False(level.CanLevelUp.activeSelf || level.CanLevelfail.activeSelf);
		// The timer still moved by one, so false triggers did not stop it.
		Assert.Equal(1, level.myTimer);
	}

	[Fact]
	public void NextRecordsTheLevelRestartReloadsItBackGoesToTheMenu()
	{
		// Next shows its ad, marks the level done and returns to level select; the level is then
		// loaded again so that Restart has it to reload.
		Assert.Equal("Unity Ads/AppLovin ad\nLevel 1 completed: True\nscene LevelSelect\n", Click("Next"));
		MadLevel.LoadLevelByName("Level 1");
		Assert.Equal("Unity Ads/AppLovin ad\nscene Level 1\n", Click("Restart"));
		Assert.Equal("scene MainMenu\n", Click("Back"));
	}
}
