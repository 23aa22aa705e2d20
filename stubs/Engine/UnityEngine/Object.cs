// Stand-in for UnityEngine.Object (Unity 4): name, instance id, Instantiate (clones a GameObject with its components and children).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		int id = ++lastId;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public int GetInstanceID() {
			return id;
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		// 克隆 GameObject（或组件所在的 GameObject，返回克隆上同类型的组件）
		public static Object Instantiate(Object original) {
			if (original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = cloneTree(src, null, map);
			clone.name = src.name + "(Clone)";
			List<Object> keys = new List<Object>(map.Keys);
			foreach (Object o in keys) {
				if (o is Component) copyFields((Component)o, (Component)map[o], map);
			}
			clone.SetActive(src.activeSelf);
			return comp != null ? map[comp] : clone;
		}

		static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(src.name);
			go.activeSelf = false;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.setParent(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components) {
				if (!(c is Transform)) map[c] = go.addRaw(c.GetType());
			}
			for (int i = 0; i < src.transform.childCount; i++) {
				GameObject child = cloneTree(src.transform.GetChild(i).gameObject, go.transform, map);
				child.activeSelf = src.transform.GetChild(i).gameObject.activeSelf;
			}
			return go;
		}

		// Unity 序列化的字段：public、非 static/readonly/[NonSerialized]；引擎对象引用指向克隆内时换成克隆
		// 集合只复制数组和 List；其它引用（Hashtable 等 Unity 不序列化）留给构造函数的值
		static void copyFields(Component from, Component to, Dictionary<Object, Object> map) {
			if (from is Behaviour) ((Behaviour)to).enabledRaw = ((Behaviour)from).enabledRaw;
			// Private fields marked SerializeField, which Unity copies, are skipped here. Fields
			// holding other serializable classes keep the clone's constructor value instead of a
			// copy. Array and List elements are copied as they are, so an element pointing inside
			// the original is not switched to the clone as Unity does.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					object v = f.GetValue(from);
					if (v is Object) {
						Object o;
						f.SetValue(to, map.TryGetValue((Object)v, out o) ? o : v);
					} else if (v == null || v is string || f.FieldType.IsValueType) {
						f.SetValue(to, v);
					} else if (v is Array) {
						f.SetValue(to, ((Array)v).Clone());
					} else if (v is IList && f.FieldType.IsGenericType) {
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e);
						f.SetValue(to, l);
					}
				}
			}
		}

		// 立即销毁（Unity 推到帧末）：OnDisable、OnDestroy，离开父节点和场景
		public static void Destroy(Object obj) {
			// Only GameObjects can be destroyed in this stub: passing a component fails this cast,
			// while Unity would remove just that component.
			GameObject go = (GameObject)obj;
			go.SetActive(false);
			go.transform.setParent(null);
			destroyTree(go);
		}

		static void destroyTree(GameObject go) {
			foreach (Component c in go.components.ToArray()) c.destroy();
			for (int i = 0; i < go.transform.childCount; i++) destroyTree(go.transform.GetChild(i).gameObject);
			EngineLoop.objects.Remove(go);
		}
	}
}
