// Replacement for the MadLevelManager plug-in: a level is loaded as the scene of its name, and
// completed levels are kept in memory.
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string currentLevelName;

		public static void LoadLevelByName(string level)
		{
			currentLevelName = level;
			SceneManager.LoadScene(level);
		}
	}

	public static class MadLevelProfile
	{
		static Dictionary<string, bool> completed = new();
		public static bool IsCompleted(string level) => completed.GetValueOrDefault(level);

		public static void SetCompleted(string level, bool done)
		{
			completed[level] = done;
			Console.WriteLine($"{level} completed: {done}");
		}
	}
}
