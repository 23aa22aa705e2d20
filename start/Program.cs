// The start: builds the scene, runs the engine stand-in's frames and takes typed commands (see README).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Console lines are filled in by a background reader thread and drained by nextCommand in the
	/// engine loop, which is why this is a concurrent queue.
	/// </summary>
	static ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
	/// <summary>
	/// The Time.time before which no further command runs; the wait command sets it.
	/// </summary>
	static float waitUntil;

	public static void Main(string[] args) {
		Cfg.NetWorkType net = Cfg.NetWorkType.本机;
		// Reads flag and value pairs such as "--data <path>"; a trailing flag without a value is
		// ignored, and so are unknown flags.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
			else if (args[i] == "--data") Application.persistentDataPath = args[i + 1];
			else if (args[i] == "--net") net = (Cfg.NetWorkType)Enum.Parse(typeof(Cfg.NetWorkType), args[i + 1]);
		}
		SceneBuilder.build(net);
		new Thread(() => {
			string line;
			while ((line = Console.ReadLine()) != null) commands.Enqueue(line);
			// When console input ends, a final quit is queued.
			commands.Enqueue("quit");
		}) { IsBackground = true }.Start();
		EngineLoop.run(nextCommand);
	}

	static void nextCommand() {
		string line;
		// Runs every due command in one call, stopping as soon as a wait pushes waitUntil ahead of
		// the clock or quitting begins.
		while (Time.time >= waitUntil && !EngineLoop.quitting && commands.TryDequeue(out line)) {
			// Splits into at most four words, so the last one keeps its spaces: "send Panel
			// OnClick a b" passes "a b" as the argument.
			run(line.Trim().Split(new char[] { ' ' }, 4));
		}
	}

	static void run(string[] w) {
		switch (w[0]) {
		case "send":
			GameObject go = GameObject.Find(w[1]);
			if (go == null) Console.WriteLine("no active object " + w[1]);
			else UICamera.Notify(go, w[2], w.Length > 3 ? arg(w[3]) : null);
			break;
		case "type":
			GameObject input = GameObject.Find(w[1]);
			if (input == null || input.GetComponent<UIInput>() == null) Console.WriteLine("no input " + w[1]);
			else input.GetComponent<UIInput>().text = string.Join(" ", w, 2, w.Length - 2);
			break;
		case "key":
			if (w.Length > 1 && w[1] == "escape") Input.pressKey(KeyCode.Escape);
			break;
		case "wait":
			// Invariant culture, so "0.5" always means half a second.
			waitUntil = Time.time + float.Parse(w[1], CultureInfo.InvariantCulture);
			break;
		case "show":
			show();
			break;
		case "quit":
			EngineLoop.quit();
			break;
		case "":
			break;
		default:
			Console.WriteLine("commands: send <object> <method> [arg] | type <object> <text> | key escape | wait <seconds> | show | quit");
			break;
		}
	}

	// true/false 是 bool 参数（OnPress），其余是字符串
	// 参数: true/false 传 bool, 物体名传物体 (页签), 其他传字符串
	static object arg(string s) {
		bool b;
		// The ?? sits inside the else branch: an object found by that name is passed if there is
		// one, otherwise the text itself.
		return bool.TryParse(s, out b) ? (object)b : (object)GameObject.Find(s) ?? s;
	}

	// 显示中的界面和它们的文字
	static void show() {
		Transform root = Cfg.self.panelManager.transform;
		for (int i = 0; i < root.childCount; i++) {
			Transform p = root.GetChild(i);
			if (!p.gameObject.activeInHierarchy) continue;
			// A star marks the top panel.
			Console.WriteLine((p.GetComponent<NAbsPanel>() == NPanelManager.topPanel ? "* " : "  ") + p.name);
			showLabels(p);
		}
	}

	static void showLabels(Transform t) {
		for (int i = 0; i < t.childCount; i++) {
			Transform c = t.GetChild(i);
			if (!c.gameObject.activeInHierarchy) continue;
			UILabel l = c.GetComponent<UILabel>();
			if (l != null && l.text != "") Console.WriteLine("    " + c.name + ": " + l.text);
			UISprite sp = c.GetComponent<UISprite>();
			if (sp != null && !string.IsNullOrEmpty(sp.spriteName)) Console.WriteLine("    " + c.name + ": <" + sp.spriteName + ">");
			showLabels(c);
		}
	}
}
