// Stand-in for the game's servers (gate over HTTP, game server over TCP). For now only its data tool:
//   dotnet run --project stubs/Server -- pack [dataDir] [outDir]
// turns the readable JSON tables in data/ (cfg*.json, npc/*.json) into the game's binary form (B2) in
// Assets/StreamingAssets (cfgTips.json -> cfgTips, npc/0.json -> npc/0.npc).
using System;
using System.Collections;
using System.IO;

public static class Program {
	public static int Main(string[] args) {
		if (args.Length > 0 && args[0] == "pack") {
			string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
			string data = args.Length > 1 ? args[1] : Path.Combine(root, "stubs/Server/data");
			string output = args.Length > 2 ? args[2] : Path.Combine(root, "Assets/StreamingAssets");
			foreach (string f in Directory.GetFiles(data, "*.json", SearchOption.AllDirectories)) {
				string rel = Path.GetRelativePath(data, f);
				string name = rel.Substring(0, rel.Length - 5) + (rel.StartsWith("npc") ? ".npc" : "");
				string dest = Path.Combine(output, name);
				Directory.CreateDirectory(Path.GetDirectoryName(dest));
				using (FileStream fs = File.Create(dest)) {
					BIO2.B2OutputStream.writeObject(fs, intKeys(JSON.JsonDecode(File.ReadAllText(f))));
				}
				Console.WriteLine("packed " + rel + " -> " + dest);
			}
			return 0;
		}
		Console.WriteLine("usage: pack [dataDir] [outDir]");
		return 1;
	}

	// JSON object keys are strings; the game keys its maps by int where the key is a number
	// (layoutOfDock gIndex, skills gid), so keys made only of digits become ints.
	static object intKeys(object o) {
		if (o is ArrayList) {
			ArrayList l = (ArrayList)o;
			for (int i = 0; i < l.Count; i++) l[i] = intKeys(l[i]);
		} else if (o is Hashtable) {
			Hashtable r = new Hashtable();
			foreach (DictionaryEntry e in (Hashtable)o) {
				int k;
				r[int.TryParse((string)e.Key, out k) ? (object)k : e.Key] = intKeys(e.Value);
			}
			return r;
		}
		return o;
	}
}
