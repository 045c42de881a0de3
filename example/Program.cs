// The start: plays the engine for the menu and the level "Level 1", a frame a typed line.
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Panels start hidden by setting the field directly rather than calling SetActive, so building
	/// a scene prints no hidden lines and every panel reads as inactive until the scene shows it.
	/// </summary>
	static GameObject Panel(string name) => new GameObject(name) { activeSelf = false };

	// Builds and starts what the scene holds.
	public static GameObject Build(string name)
	{
		var scene = new GameObject(name);
		if (name == "MainMenu")
		{
			var menu = scene.AddComponent<MainMenu>();
			menu.rate = Panel("rate");
			menu.exit = Panel("exit");
			menu.settings = Panel("settings");
			menu.Volume = new GameObject("Volume").AddComponent<Button>();
			menu.Volume.gameObject.AddComponent<Image>();
			menu.VolOn = new Sprite();
			menu.VolOff = new Sprite();
		}
		else
		{
			var level = scene.AddComponent<PopWindows>();
			level.CanLevelUp = Panel("level-up");
			level.CanLevelfail = Panel("level-fail");
			level.CanPause = Panel("pause");
			level.TimerText = new GameObject("Timer").AddComponent<Text>();
			level.TimerText.text = "0:00";
			level.TotalScore = new GameObject("Score").AddComponent<Text>();
			level.Taxi = new GameObject("Taxi");
			level.Taxi.AddComponent<Rigidbody>();
		}
		// Start runs only after every field above is wired, so it can read the panels, texts and
		// the taxi.
		scene.SendMessage("Start");
		return scene;
	}

	static void Main()
	{
		// The ad object is made once, before the first scene, and is never rebuilt when scenes
		// change.
		new GameObject("Allads").AddComponent<Allads>();
		SceneManager.LoadScene("MainMenu");
		Scene loaded = null;
		GameObject scene = null;
		// With a fixed step of 1, each typed line counts as one second of play time.
		Time.deltaTime = 1;
		for (string line; (line = Console.ReadLine()) != null; )
		{
			// The level select is skipped: the load takes effect at once here, so the check below
			// sees Level 1 in this same frame.
			if (SceneManager.GetActiveScene().name == "LevelSelect")
				MadLevel.LoadLevelByName("Level 1");
			// Scenes compare by reference, and every load makes a new one, so reloading Level 1
			// also rebuilds it; the first line builds MainMenu, since loaded starts null.
			if (loaded != SceneManager.GetActiveScene())
			{
				loaded = SceneManager.GetActiveScene();
				scene = Build(loaded.name);
			}
			var words = line.Split(' ');
			// Keys are held for one line only, so Escape lasts exactly one frame.
			Input.held.Clear();
			if (line == "Escape")
				Input.held.Add(KeyCode.Escape);
			else if (line != "")
				scene.SendMessage(words[0], words.Length > 1 ? bool.Parse(words[1]) : null);
			scene.SendMessage("Update");
			var level = scene.GetComponent<PopWindows>();
			// In the menu, level is null and both values print empty.
			Console.WriteLine($"timer {level?.TimerText.text}, score {level?.TotalScore.text}, volume {AudioListener.volume}");
		}
	}
}
