// Stand-in for the UnityEngine enums (Unity 4) the game uses: RuntimePlatform, SystemLanguage, iPhoneGeneration, TouchPhase, KeyCode, Space.
namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Vietnamese = 39 }

	public enum iPhoneGeneration { Unknown, iPhone3GS, iPhone4, iPad1Gen, iPad2Gen, iPadMini1Gen, iPadMini2Gen, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPodTouch4Gen }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public enum Space { World, Self }
}
