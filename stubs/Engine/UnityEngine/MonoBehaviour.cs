// Stand-in for UnityEngine.MonoBehaviour (Unity 4): lifecycle messages, Invoke/CancelInvoke by name, coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		bool awoken, started, enableSent;
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();
		internal List<Coroutine> coroutines = new List<Coroutine>();

		// Awake 在对象第一次激活时；OnEnable/OnDisable 跟随 activeInHierarchy && enabled；对象失活时协程停止（Invoke 继续）
		internal override void refresh() {
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken) {
				awoken = true;
				EngineLoop.call(this, "Awake");
			}
			bool on = active && enabled;
			if (on != enableSent) {
				enableSent = on;
				EngineLoop.call(this, on ? "OnEnable" : "OnDisable");
			}
			if (!active) StopAllCoroutines();
		}

		internal override void destroy() {
			CancelInvoke();
			if (awoken) EngineLoop.call(this, "OnDestroy");
		}

		// 每帧：第一次 Update 前调 Start，再 Update
		internal void frame(bool start) {
			if (!enableSent) return;
			if (start) {
				if (started) return;
				started = true;
				IEnumerator e = EngineLoop.call(this, "Start") as IEnumerator;
				if (e != null) StartCoroutine(e);
			} else if (started) {
				EngineLoop.call(this, "Update");
			}
		}

		internal void fireInvokes() {
			List<KeyValuePair<string, float>> due = invokes.FindAll(p => p.Value <= Time.time);
			due.Sort((a, b) => a.Value.CompareTo(b.Value));
			foreach (KeyValuePair<string, float> p in due) {
				if (invokes.Remove(p)) EngineLoop.call(this, p.Key);
			}
		}

		internal void resumeCoroutines() {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.ready()) c.next();
			}
			coroutines.RemoveAll(c => c.done);
		}

		public void Invoke(string methodName, float time) {
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		public void CancelInvoke() {
			invokes.Clear();
		}

		public void CancelInvoke(string methodName) {
			invokes.RemoveAll(p => p.Key == methodName);
		}

		// 立即运行到第一个 yield
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			c.next();
			if (c.done) coroutines.Remove(c);
			return c;
		}

		// Unity 4 只停止用名字启动的协程；这里没有按名字启动的协程，所以什么都不做
		public void StopCoroutine(string methodName) {
		}

		public void StopAllCoroutines() {
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}
	}
}
