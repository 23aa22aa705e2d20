// Stand-in for UnityEngine.PlayerPrefs (Unity 4): kept in persistentDataPath/PlayerPrefs.txt, one `key<TAB>type<TAB>value` line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs;
		static string loadedFrom;

		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// 第一次用时（或目录换了）读文件
		static Dictionary<string, object> load() {
			if (prefs != null && loadedFrom == file) return prefs;
			prefs = new Dictionary<string, object>();
			loadedFrom = file;
			if (!File.Exists(file)) return prefs;
			foreach (string line in File.ReadAllLines(file)) {
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string v = Uri.UnescapeDataString(p[2]);
				prefs[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
			return prefs;
		}

		static void set(string key, object value) {
			load()[key] = value;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in prefs) {
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string v = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString();
				sb.Append(Uri.EscapeDataString(p.Key) + "\t" + type + "\t" + Uri.EscapeDataString(v) + "\n");
			}
			// Each Set rewrites the whole file at once, while Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			File.WriteAllText(file, sb.ToString());
		}

		static T get<T>(string key, T defaultValue) {
			object v;
			return load().TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return get(key, defaultValue); }
		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value ?? ""); }
	}
}
