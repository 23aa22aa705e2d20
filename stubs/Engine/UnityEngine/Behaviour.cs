// Stand-in for UnityEngine.Behaviour (Unity 4): enabled, which fires OnEnable/OnDisable on scripts.
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool enabledRaw = true;

		public bool enabled {
			get { return enabledRaw; }
			set {
				enabledRaw = value;
				if (gameObject != null) refresh();
			}
		}
	}
}
