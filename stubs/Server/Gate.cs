// Stand-in for the game's HTTP gate: version check, upgrade address, notice, server list, the three
// downloaded config tables and the dirty-word list, on 127.0.0.1. The tables are packed on request
// from the readable JSON in the data folder (the same conversion as `pack`). Also answers the UC
// sign-in check (POST /ss) when it is reached as the http_proxy.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class Gate {
	public string version = CVersion.version;	// 服务器版本; 比客户端新时提示升级
	public string upUrl = "http://127.0.0.1/download/game.apk";
	public string notice = string.Empty;
	public bool closed;	// 服务器列表全部 status 1 (维护)
	public string cfgVer = "1";
	public string dirtywordVer = "1";
	public int gamePort;
	public string data;	// JSON 数据目录
	public UCSignIn uc = new UCSignIn();
	public ArrayList paths = ArrayList.Synchronized(new ArrayList());	// 收到的请求路径

	TcpListener listener;

	public Gate(int port, int gamePort, string data) {
		this.gamePort = gamePort;
		this.data = data;
		listener = new TcpListener(IPAddress.Loopback, port);
	}

	/// <summary> 启动网关和游戏服务器 (数据在 stubs/Server/data 和 Assets/StreamingAssets/npc/0.npc)
	/// </summary>
	public static Gate serve(int port, int gamePort, out GameServer game) {
		Gate gate = new Gate(port, gamePort, Path.Combine(Program.root, "stubs/Server/data"));
		game = new GameServer(gamePort, Path.Combine(Program.root, "Assets/StreamingAssets/npc/0.npc"));
		gate.start();
		game.start();
		return gate;
	}

	public void start() {
		accept(listener, serve);
	}

	/// <summary> 开始监听, 每个连接一个线程 (网关和游戏服务器共用)
	/// </summary>
	public static void accept(TcpListener l, Action<TcpClient> serve) {
		l.Start();
		new Thread(() => {
			while (true) {
				TcpClient c;
				try {
					c = l.AcceptTcpClient();
				} catch (Exception) {
					return;
				}
				new Thread(() => serve(c)) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
	}

	public void stop() {
		listener.Stop();
	}

	// 一个连接一个请求: 请求行, 头, Content-Length 的 body
	void serve(TcpClient c) {
		using (c) {
			try {
				NetworkStream s = c.GetStream();
				string[] line = readLine(s).Split(' ');
				int length = 0;
				string h;
				while ((h = readLine(s)) != "") {
					if (h.ToLower().StartsWith("content-length:")) length = int.Parse(h.Substring(15).Trim());
				}
				byte[] body = new byte[length];
				for (int n = 0; n < length; ) n += s.Read(body, n, length - n);
				string target = line[1];
				if (target.Contains("://")) target = new Uri(target).PathAndQuery;	// 代理形式的请求
				string path = target.Split('?')[0];
				byte[] answer = route(line[0], path, body);
				string head = (answer == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + (answer == null ? 0 : answer.Length) + "\r\nConnection: close\r\n\r\n";
				s.Write(Encoding.ASCII.GetBytes(head));
				if (answer != null) s.Write(answer);
			} catch (Exception e) {
				Console.WriteLine("gate: " + e.Message);
			}
		}
	}

	static string readLine(Stream s) {
		StringBuilder sb = new StringBuilder();
		int b;
		while ((b = s.ReadByte()) >= 0 && b != '\n') {
			if (b != '\r') sb.Append((char)b);
		}
		return sb.ToString();
	}

	byte[] route(string method, string path, byte[] body) {
		Console.WriteLine("gate: " + method + " " + path);
		paths.Add(path);
		switch (path) {
		case "/version": return text(version);
		case "/upver": return text(upUrl);
		case "/notice": return text(notice);
		case "/sves":
			return text("[{\"status\":" + (closed ? 1 : 0) + ",\"host\":\"127.0.0.1\",\"port\":" + gamePort + ",\"svcid\":1,\"name\":\"S1\"}]");
		case "/ver_cfgActivity":
		case "/ver_cfgBuilding":
		case "/ver_cfgWarUnit":
			return text(cfgVer);
		case "/cfgActivity":
		case "/cfgBuilding":
		case "/cfgWarUnit":
			return Program.pack(Path.Combine(data, path.Substring(1) + ".json"));
		case "/ver_dirtyword": return text(dirtywordVer);
		case "/dirtyword": return File.ReadAllBytes(Path.Combine(data, "dirtyword.txt"));
		case "/ss": return uc.answer(body);
		}
		return null;
	}

	static byte[] text(string s) {
		return Encoding.UTF8.GetBytes(s);
	}
}
