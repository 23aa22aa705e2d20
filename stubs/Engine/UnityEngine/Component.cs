// Stand-in for UnityEngine.Component (Unity 4): gameObject, transform, GetComponent, the rigidbody/audio shortcuts.
namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject != null ? gameObject.name : null; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// 激活状态变化后由 GameObject 调用（MonoBehaviour 发 Awake/OnEnable/OnDisable）
		internal virtual void refresh() {
		}

		internal virtual void destroy() {
		}
	}
}
