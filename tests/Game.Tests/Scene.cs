using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The start's scene in a fresh engine and data folder, driven frame by frame with simulated time.</summary>
static class Scene {
	public static Gate gate;
	public static GameServer game;

	public static void start() {
		Net.close();	// the last client's connection; a fresh client has no account yet
		GlVar.platformUid = string.Empty;
		if (gate != null) {
			gate.stop();
			game.stop();
			gate = null;
		}
		EngineLoop.reset();
		Application.platform = RuntimePlatform.Android;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		SceneBuilder.build(Cfg.NetWorkType.本机);
		Cfg.self.gatePort = freePort();
	}

	/// <summary>The start's scene with the gate and the game server in-process on free ports.</summary>
	public static void serve() {
		start();
		gate = Gate.serve(Cfg.self.gatePort, freePort(), out game);
	}

	/// <summary>Another client (fresh engine, data folder and scene) against the servers already running.</summary>
	public static void again() {
		int port = Cfg.self.gatePort;
		Gate g = gate;
		gate = null;
		start();
		gate = g;
		Cfg.self.gatePort = port;
	}

	/// <summary>Steps 0.1 s frames until cond holds; the sockets and files the game waits on are real, so a wall clock bounds it.</summary>
	public static bool runUntil(Func<bool> cond) {
		Stopwatch clock = Stopwatch.StartNew();
		while (!cond()) {
			if (clock.Elapsed.TotalSeconds > 20) return false;
			EngineLoop.step(0.1f);
		}
		return true;
	}

	public static int freePort() {
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}
}
