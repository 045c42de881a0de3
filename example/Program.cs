// The start: plays the engine's part for a main menu and the level "Level 1", one frame a typed line.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static GameObject Panel(string name) => new GameObject(name) { activeSelf = false };

	public static GameObject Build()
	{
		new GameObject("Allads").AddComponent<Allads>();
		var volume = new GameObject("Volume");
		volume.AddComponent<Image>();
		var scene = new GameObject("Scene");
		var menu = scene.AddComponent<MainMenu>();
		menu.rate = Panel("rate");
		menu.exit = Panel("exit");
		menu.settings = Panel("settings");
		menu.Volume = volume.AddComponent<Button>();
		menu.VolOn = new Sprite();
		menu.VolOff = new Sprite();
		var level = scene.AddComponent<PopWindows>();
		level.CanLevelUp = Panel("level-up");
		level.CanLevelfail = Panel("level-fail");
		level.CanPause = Panel("pause");
		level.TimerText = new GameObject("Timer").AddComponent<Text>();
		level.TimerText.text = "0:00";
		level.TotalScore = new GameObject("Score").AddComponent<Text>();
		level.Taxi = new GameObject("Taxi");
		level.Taxi.AddComponent<Rigidbody>();
		MadLevelManager.MadLevel.LoadLevelByName("Level 1");
		scene.SendMessage("Start");
		return scene;
	}

	static void Main()
	{
		var scene = Build();
		var level = scene.GetComponent<PopWindows>();
		Time.deltaTime = 1;
		for (string line; (line = Console.ReadLine()) != null; )
		{
			var words = line.Split(' ');
			Input.held.Clear();
			if (line == "Escape")
				Input.held.Add(KeyCode.Escape);
			else if (line != "")
				scene.SendMessage(words[0], words.Length > 1 ? bool.Parse(words[1]) : null);
			scene.SendMessage("Update");
			Console.WriteLine($"timer {level.TimerText.text}, score {level.TotalScore.text}, volume {AudioListener.volume}");
		}
	}
}
