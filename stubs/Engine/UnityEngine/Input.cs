// Stand-in for UnityEngine.Input and Touch (Unity 4): no mouse; touches set for one frame (Input.touches); a key pressed by the start (Input.pressKey) is "up" for one frame.
namespace UnityEngine {
	public static class Input {
		static KeyCode pending, up;

		public static Touch[] touches = new Touch[0];	// 这一帧的手指，下一帧清空
		public static int touchCount { get { return touches.Length; } }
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
			touches = new Touch[0];
		}
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}
}
