/*
 * Lends pooled objects per key, calling createObject when that key's stack is empty, and records
 * each lent object's key so returnObject pushes it back onto the same stack; one lock on free
 * guards both dictionaries.
 */
using System.Collections.Generic;

/// <summary>
/// 对象池。每个 key 一个空闲栈（key 为 null 时共用一个）；借出的对象记住它的 key，归还时放回同一个栈。
/// 加锁，可在多线程中使用。
/// </summary>
public abstract class AbstractObjectPool<T> {
	Dictionary<string, Stack<T>> free = new Dictionary<string, Stack<T>>();
	Dictionary<T, string> keyOf = new Dictionary<T, string>();

	// 初始化对象
	public abstract T createObject(string key = null);

	public T borrowObject(string key = null) {
		string k = key ?? string.Empty;
		T o;
		lock (free) {
			Stack<T> st;
			if (free.TryGetValue(k, out st) && st.Count > 0) {
				o = st.Pop();
				keyOf[o] = k;
				return o;
			}
		}
		// Runs outside the lock, so other threads can borrow and return while an object is being
		// built.
		o = createObject(key);
		if (o != null) {	// createObject 可能没有可建的对象
			lock (free) {
				keyOf[o] = k;
			}
		}
		return o;
	}

	public void returnObject(T o) {
		lock (free) {
			string k;
			// An object this pool never lent, or one already returned, goes to the stack shared by
			// the null and empty keys.
			if (!keyOf.Remove(o, out k)) {
				k = string.Empty;
			}
			Stack<T> st;
			if (!free.TryGetValue(k, out st)) {
				st = new Stack<T>();
				free[k] = st;
			}
			st.Push(o);
		}
	}
}
