// Stand-in for UnityEngine.Application, SystemInfo and iPhoneSettings (Unity 4): platform and folders are settings.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine {
	public static class Application {
		static string dataDir = Path.Combine(Path.GetTempPath(), "game-standin");

		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate;

		// 可写目录，取用时建好
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory(dataDir);
				return dataDir;
			}
			set { dataDir = value; }
		}

		public static string streamingAssetsPath {
			get { return Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets"); }
		}

		public static string openedURL;	// 最后打开的地址

		/// <summary>
		/// Nothing is opened, unlike Unity; the address is only kept in openedURL and logged.
		/// </summary>
		public static void OpenURL(string url) {
			openedURL = url;
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit() {
			Debug.Log("Application.Quit");
			EngineLoop.quit();
		}
	}

	public static class SystemInfo {
		/// <summary>
		/// A fixed name, whatever machine runs it.
		/// </summary>
		public static string deviceModel { get { return "stand-in device"; } }

		// 按机器名和 persistentDataPath 固定
		public static string deviceUniqueIdentifier {
			get {
				byte[] h = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + Application.persistentDataPath));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
	}

	public static class iPhoneSettings {
		public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
		public static bool screenCanDarken;
	}
}
