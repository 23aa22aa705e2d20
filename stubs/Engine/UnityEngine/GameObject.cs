// Stand-in for UnityEngine.GameObject (Unity 4): name, components, active state, SendMessage, Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool template;    // Resources 的预制体：不在场景里，永不激活
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = (Transform)addRaw(typeof(Transform));
			EngineLoop.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !template && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			refreshTree();
		}

		// 子对象跟随父对象：给整棵树发 Awake/OnEnable/OnDisable
		internal void refreshTree() {
			foreach (Component c in components.ToArray()) c.refresh();
			for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.refreshTree();
		}

		internal Component addRaw(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			fillSerialized(c);
			components.Add(c);
			return c;
		}

		// 场景里的组件经过 Unity 序列化：public 的曲线、字符串、数组、List 不为 null（Inspector 数据缺失，用空值）
		static void fillSerialized(Component c) {
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					Type ft = f.FieldType;
					if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft == typeof(AnimationCurve) || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				}
			}
		}

		// 用构造函数创建，激活时依次 Awake、OnEnable
		public Component AddComponent(Type type) {
			Component c = addRaw(type);
			c.refresh();
			return c;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T) return c as T;
			}
			return null;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components) {
				if (c.GetType().Name == type) return c;
			}
			return null;
		}

		// 对每个有该方法的组件调用：一个参数的方法收到 value，无参数的方法不带参数（没有 value 时先找无参数的）
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			// Every component is asked even when this object is inactive, whereas Unity sends no
			// messages to inactive objects.
			foreach (Component c in components.ToArray()) {
				MethodInfo m1 = EngineLoop.findMethod(c.GetType(), methodName, 1), m0 = EngineLoop.findMethod(c.GetType(), methodName, 0);
				MethodInfo m = value != null ? m1 ?? m0 : m0 ?? m1;
				if (m == null) continue;
				received = true;
				EngineLoop.invoke(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		// 按名字找一个激活的对象
		public static GameObject Find(string name) {
			// The whole name must match; Unity also reads a name containing '/' as a path through
			// the hierarchy, which this stub does not. Resources prefabs are not in objects, so
			// they are never found.
			foreach (GameObject go in EngineLoop.objects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}
}
