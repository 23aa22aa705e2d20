// Stand-in for UnityEngine.Debug (Unity 4): log lines to stdout, one line each; DrawLine does nothing.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) {
			write("", message);
		}

		public static void LogError(object message) {
			write("ERROR: ", message);
		}

		static void write(string prefix, object message) {
			string s = message == null ? "Null" : message.ToString();
			Console.WriteLine(prefix + s.Replace("\r", "").Replace("\n", " | "));
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) {
		}
	}
}
