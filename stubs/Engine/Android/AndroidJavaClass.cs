// Stand-in for UnityEngine.AndroidJavaClass (Unity 4): names a Java class; never throws, even off-device.
namespace UnityEngine {
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
			this.className = className;
		}
	}
}
