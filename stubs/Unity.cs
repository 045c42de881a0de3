// Stand-in for the Unity engine: what the player would see, or what leaves the game, is a line on
// standard output.
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		internal static List<Component> live = new();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public static object FindObjectOfType(Type type) => live.Find(c => type.IsInstanceOfType(c) && c.gameObject.activeSelf);
	}

	public class MonoBehaviour : Component { }

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		List<Component> components = new();
		public GameObject(string name) { this.name = name; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Component.live.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool active)
		{
			activeSelf = active;
			Console.WriteLine(name + (active ? " shown" : " hidden"));
		}

		/// <summary>
		/// A method that no component has is skipped without a word here, unlike Unity, which logs
		/// an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(c, value == null ? null : new[] { value });
		}
	}

	public class Sprite { }

	public class Rigidbody : Component { public RigidbodyConstraints constraints; }

	public enum RigidbodyConstraints { None, FreezeAll }

	public enum KeyCode { Escape }

	public static class Input
	{
		public static List<KeyCode> held = new();
		public static bool GetKey(KeyCode key) => held.Contains(key);
	}

	public static class Time { public static float deltaTime; }

	public static class Mathf { public static int FloorToInt(float f) => (int)Math.Floor(f); }

	public static class AudioListener { public static float volume = 1; }

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() => Console.WriteLine("quit");
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new();
		public static int GetInt(string key) => values.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt(string key, int value) => values[key] = value;
		/// <summary>
		/// A missing key gives null in this stub, unlike Unity, which returns an empty string.
		/// </summary>
		public static string GetString(string key) => values.GetValueOrDefault(key) as string;
		public static void SetString(string key, string value) => values[key] = value;
	}
}

namespace UnityEngine.UI
{
	public class Button : Component { }

	public class Image : Component { public Sprite sprite; }

	public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public class Scene { public string name; }

	public static class SceneManager
	{
		static Scene active;
		public static Scene GetActiveScene() => active;
		/// <summary>
		/// The new scene becomes active at once here, unlike Unity, which completes the load in the
		/// next frame.
		/// </summary>
		public static void LoadScene(string name)
		{
			active = new Scene { name = name };
			Console.WriteLine("scene " + name);
		}
	}
}
