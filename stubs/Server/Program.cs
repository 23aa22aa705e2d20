// Stand-in for the game's servers: the HTTP gate (Gate.cs) and the TCP game server (GameServer.cs).
//   dotnet run --project stubs/Server -- serve [--port 10000] [--game-port 10001] [--version V] [--notice TEXT]
//       [--closed] [--cfg-ver N] [--dirtyword-ver N] [--queue SECONDS] [--no-game]
//   (--no-game: the gate alone, the game server stopped, as when the game server cannot be reached)
//   dotnet run --project stubs/Server -- pack [dataDir] [outDir]
// `pack` turns the readable JSON tables in data/ (cfg*.json, npc/*.json) into the game's binary form (B2) in
// Assets/StreamingAssets (cfgTips.json -> cfgTips, npc/0.json -> npc/0.npc).
using System;
using System.Collections;
using System.IO;
using System.Threading;

static class Program {
	public static readonly string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));

	public static int Main(string[] args) {
		if (args.Length > 0 && args[0] == "pack") {
			string data = args.Length > 1 ? args[1] : Path.Combine(root, "stubs/Server/data");
			string output = args.Length > 2 ? args[2] : Path.Combine(root, "Assets/StreamingAssets");
			foreach (string f in Directory.GetFiles(data, "*.json", SearchOption.AllDirectories)) {
				string rel = Path.GetRelativePath(data, f);
				string name = rel.Substring(0, rel.Length - 5) + (rel.StartsWith("npc") ? ".npc" : "");
				string dest = Path.Combine(output, name);
				Directory.CreateDirectory(Path.GetDirectoryName(dest));
				File.WriteAllBytes(dest, pack(f));
				Console.WriteLine("packed " + rel + " -> " + dest);
			}
			return 0;
		}
		if (args.Length > 0 && args[0] == "serve") {
			int port = 10000, gamePort = 10001;
			for (int i = 1; i + 1 < args.Length; i++) {
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				if (args[i] == "--game-port") gamePort = int.Parse(args[i + 1]);
			}
			GameServer game;
			Gate gate = Gate.serve(port, gamePort, out game);
			for (int i = 1; i < args.Length; i++) {
				switch (args[i]) {
				case "--version": gate.version = args[++i]; break;
				case "--notice": gate.notice = args[++i]; break;
				case "--closed": gate.closed = true; break;
				case "--cfg-ver": gate.cfgVer = args[++i]; break;
				case "--dirtyword-ver": gate.dirtywordVer = args[++i]; break;
				case "--queue": game.queueS = long.Parse(args[++i]); break;
				case "--no-game": game.stop(); break;
				}
			}
			Console.WriteLine("gate on 127.0.0.1:" + port + ", game server on 127.0.0.1:" + gamePort);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
		Console.WriteLine("usage: serve [options] | pack [dataDir] [outDir]");
		return 1;
	}

	/// <summary> 一个 JSON 表 → B2 字节
	/// </summary>
	public static byte[] pack(string file) {
		MemoryStream ms = new MemoryStream();
		BIO2.B2OutputStream.writeObject(ms, intKeys(JSON.JsonDecode(File.ReadAllText(file))));
		return ms.ToArray();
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
