// Stand-in for NGUI 2.x Localization: currentLanguage loads Assets/Resources/<language>.txt (`key = value` lines); Get returns the key when missing.
using System;
using System.Collections.Generic;
using System.IO;

public class Localization {
	public static readonly Localization instance = new Localization();
	string mLanguage;
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public string currentLanguage {
		get { return mLanguage; }
		set {
			mLanguage = value;
			mDictionary = new Dictionary<string, string>();
			// This stub reads a file under the program folder, where NGUI 2.x loads a Resources
			// TextAsset.
			string file = AppContext.BaseDirectory + "/Assets/Resources/" + value + ".txt";
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				int i = line.IndexOf('=');
				if (i > 0) mDictionary[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
			}
		}
	}

	public string Get(string key) {
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}
}
