// Stand-in for UnityEngine.AndroidJavaObject (Unity 4): there is no Java VM — CallStatic goes to the C# stand-in of the Java class (same full name) when one exists; every call is logged.
using System;
using System.Reflection;

namespace UnityEngine {
	public class AndroidJavaObject {
		internal string className;

		public void CallStatic(string methodName, params object[] args) {
			Type standIn = Type.GetType(className);
			MethodInfo m = standIn == null ? null : standIn.GetMethod(methodName, BindingFlags.Static | BindingFlags.NonPublic);
			Debug.Log("[Java] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (m != null) {
				m.Invoke(null, args);
			}
		}

		public T GetStatic<T>(string fieldName) {
			return default(T);
		}
	}
}
