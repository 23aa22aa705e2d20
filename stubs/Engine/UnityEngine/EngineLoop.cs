// Stand-in only (no Unity counterpart): the engine's frame loop, driven by the start program (run) and by tests (step).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public static class EngineLoop {
		// 所有场景里的 GameObject（创建时登记；Resources 的预制体不在内）
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quitting;
		internal static int frame;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// 一帧：时间前进 dt；Start、Update、到期的 Invoke、协程
		public static void step(float dt) {
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			Input.nextFrame();
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
				}
			}
			// Only Start and Update are sent each step; FixedUpdate and LateUpdate, which Unity
			// also calls every frame, never run here.
			foreach (MonoBehaviour mb in all) mb.frame(true);
			foreach (MonoBehaviour mb in all) mb.frame(false);
			foreach (MonoBehaviour mb in all) mb.fireInvokes();
			foreach (MonoBehaviour mb in all) mb.resumeCoroutines();
		}

		// 实时运行（启动程序用）：每帧先调 eachFrame，按 Application.targetFrameRate（默认 30）睡眠，直到 quit
		public static void run(Action eachFrame) {
			Stopwatch clock = Stopwatch.StartNew();
			double last = 0;
			while (!quitting) {
				eachFrame?.Invoke();
				double now = clock.Elapsed.TotalSeconds;
				step((float)(now - last));
				last = now;
				int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
				int ms = (int)((last + 1.0 / fps - clock.Elapsed.TotalSeconds) * 1000);
				if (ms > 0) Thread.Sleep(ms);
			}
		}

		// 退出：给所有组件发 OnApplicationQuit
		public static void quit() {
			if (quitting) return;
			quitting = true;
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components.ToArray()) call(c, "OnApplicationQuit");
			}
		}

		// 清空对象、时间、PlayerPrefs 缓存、输入、预制体缓存（测试在一个进程里跑多个场景）
		public static void reset() {
			objects.Clear();
			quitting = false;
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.pressKey(KeyCode.None);
			Input.nextFrame();
			PlayerPrefs.prefs = null;
			Resources.cache.Clear();
		}

		// 按名字找方法（任何访问级别，沿基类往上；重载时按参数个数选）
		internal static MethodInfo findMethod(Type type, string name, int argc) {
			var key = (type, name, argc);
			MethodInfo found;
			lock (methods) {
				if (methods.TryGetValue(key, out found)) return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == argc) {
						found = m;
						break;
					}
				}
			}
			lock (methods) methods[key] = found;
			return found;
		}

		// 调无参数的消息方法（没有就不调）；异常像 Unity 一样记日志后继续
		internal static object call(Component c, string name) {
			MethodInfo m = findMethod(c.GetType(), name, 0);
			return m == null ? null : invoke(c, m, null);
		}

		internal static object invoke(Component c, MethodInfo m, object[] args) {
			try {
				return m.Invoke(c, args);
			} catch (Exception e) {
				Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}
	}
}
