// Stand-in for the Unity engine (not Unity's code): the application, screen, time, saved prefs,
// resources and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The level opens at the end of this frame.</summary>
		public static void LoadLevel(string name)
		{
			PlayerLoop.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	/// <summary>Scaled game time: the player loop advances it by 1/30 s times timeScale a frame.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("Vibrate");
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Kept in a file, one "key, kind, value" line a pref, so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		private static string loadedFrom;
		private static Dictionary<string, object> prefs;

		private static Dictionary<string, object> Prefs()
		{
			if (prefs == null || loadedFrom != path)
			{
				prefs = new Dictionary<string, object>();
				loadedFrom = path;
				if (File.Exists(path))
					foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
						prefs[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[2];
			}
			return prefs;
		}

		private static void Set(string key, object value)
		{
			Prefs()[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Prefs().ContainsKey(key); }
		public static int GetInt(string key) { return Prefs().TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return Prefs().TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			Prefs().Clear();
			File.Delete(path);
		}
	}

	public static class Resources
	{
		/// <summary>The host's prefab builders, by name.</summary>
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		private static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>A registered prefab (kept out of the scene), else a blank texture of that name.</summary>
		public static Object Load(string path)
		{
			if (!prefabs.TryGetValue(path, out Func<GameObject> build))
				return new Texture2D { name = path };
			if (!loaded.TryGetValue(path, out GameObject prefab))
			{
				prefab = new GameObject(path) { prefab = build };
				GameObject.scene.Remove(prefab);
				loaded[path] = prefab;
			}
			return prefab;
		}
	}
}
