// Stand-in for UnityEngine.Input and Touch (Unity 4): no touches or mouse; a key pressed by the start (Input.pressKey) is "up" for one frame.
namespace UnityEngine {
	public static class Input {
		static KeyCode pending, up;

		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static float GetAxis(string axisName) { return 0; }

		public static bool GetKeyUp(KeyCode key) {
			return key != KeyCode.None && key == up;
		}

		// 启动程序的 key 命令：下一帧 GetKeyUp(key) 为 true
		public static void pressKey(KeyCode key) {
			pending = key;
		}

		internal static void nextFrame() {
			up = pending;
			pending = KeyCode.None;
		}
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}
}
