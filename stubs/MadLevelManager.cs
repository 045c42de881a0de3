// Stand-in for the MadLevelManager plug-in: a level is loaded as the scene of its name, and a
// completed level is a line naming it.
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
		public static void SetCompleted(string level, bool done) => Console.WriteLine($"{level} completed: {done}");
	}
}
