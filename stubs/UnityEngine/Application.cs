// Stand-in for the Unity engine (not Unity's code): Application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>The folder named by PERSISTENT_DATA_PATH, else the local application data folder's "game".</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string loadedLevelName => World.loadedLevelName;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => World.pendingLevel = name;

		/// <summary>No browser here: the address is written out.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	/// <summary>Kept in memory; Save writes them to one file under persistentDataPath, read on first use.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		static Store Prefs
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.strings.TryGetValue(key, out string v) ? v : defaultValue;
		public static bool HasKey(string key) => Prefs.ints.ContainsKey(key) || Prefs.strings.ContainsKey(key);

		public static void SetInt(string key, int value)
		{
			DeleteKey(key);
			Prefs.ints[key] = value;
		}

		public static void SetString(string key, string value)
		{
			DeleteKey(key);
			Prefs.strings[key] = value;
		}

		public static void DeleteKey(string key)
		{
			Prefs.ints.Remove(key);
			Prefs.strings.Remove(key);
		}

		public static void DeleteAll() => store = new Store();

		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));

		/// <summary>Forgets what is in memory, so the next use reads the file again (a new start).</summary>
		internal static void Reload() => store = null;
	}
}
