// Stand-in for UnityEngine.Resources and TextAsset (Unity 4): text assets from Assets/Resources/<path>.txt; blank prefabs listed in Assets/Resources/prefabs.txt, their scripts linked to each other.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class Resources {
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static string dir { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); } }

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		// 美术资源缺失：预制体是挂着 prefabs.txt 所列脚本的空 GameObject，声音、线是空的
		public static Object Load(string path, Type type) {
			string txt = Path.Combine(dir, path + ".txt");
			if (File.Exists(txt) && (type == typeof(object) || type == typeof(Object) || type == typeof(TextAsset))) {
				return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(txt) };
			}
			string[] scripts = prefab(path);
			if (scripts == null) return null;
			string key = path + ":" + type.Name;
			Object found;
			if (cache.TryGetValue(key, out found)) return found;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(AudioClip)) {
				found = new AudioClip { name = name };
			} else {
				GameObject go = new GameObject(name);
				go.template = true;
				EngineLoop.objects.Remove(go);
				foreach (string s in scripts) go.AddComponent(findType(s));
				link(go);
				// A component type the prefab lacks is added to it here, where Unity's
				// Resources.Load would give null.
				found = typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) ?? go.AddComponent(type) : go;
			}
			cache[key] = found;
			return found;
		}

		// 预制体里脚本之间的引用（Inspector 里连好的）：空的组件字段指向同一对象上该类型的组件
		static void link(GameObject go) {
			foreach (Component c in go.components) {
				foreach (System.Reflection.FieldInfo f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)) {
					if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null) f.SetValue(c, go.GetComponent(f.FieldType));
				}
			}
		}

		// prefabs.txt 中该路径的脚本名，没有该路径时为 null
		static string[] prefab(string path) {
			string list = Path.Combine(dir, "prefabs.txt");
			if (!File.Exists(list)) return null;
			foreach (string line in File.ReadAllLines(list)) {
				int i = line.IndexOf(':');
				if (i > 0 && line.Substring(0, i).Trim() == path) {
					return line.Substring(i + 1).Split(new char[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				}
			}
			return null;
		}

		static Type findType(string name) {
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				foreach (Type t in a.GetTypes()) {
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
				}
			}
			throw new Exception("prefabs.txt: no component type " + name);
		}
	}

	public class TextAsset : Object {
		public byte[] bytes;

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}
}
