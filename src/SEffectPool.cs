using System.Collections;
using UnityEngine;

/// <summary> 特效和子弹的对象池，按名字各一个空闲列表
/// </summary>
public class SEffectPool {
	public static AttackAirRaidPool attackAirRaidPool = new AttackAirRaidPool();
	static Hashtable effects;	// name -> ArrayList<SEffect>
	static Hashtable bullets;	// res -> ArrayList<FBullet>

	public static void initPool() {
		if (effects != null) return;
		effects = new Hashtable();
		bullets = new Hashtable();
	}

	static object pop(Hashtable pool, string name) {
		ArrayList free = pool[name] as ArrayList;
		if (free == null || free.Count == 0) return null;
		object o = free[free.Count - 1];
		free.RemoveAt(free.Count - 1);
		return o;
	}

	static void push(Hashtable pool, string name, object o) {
		ArrayList free = pool[name] as ArrayList;
		if (free == null) {
			free = new ArrayList();
			pool[name] = free;
		}
		free.Add(o);
	}

	/// <summary> 借特效，没有该特效的预制体时返回 null
	/// </summary>
	public static SEffect borrowEffect(string name) {
		initPool();
		SEffect e = pop(effects, name) as SEffect;
		if (e != null) return e;
		Object prefab = Resources.Load("prefab/effect/" + name);
		if (prefab == null) return null;
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.SetActive(false);	// show 时再激活并播放
		go.transform.parent = SIsland.self.transform;
		return go.GetComponent<SEffect>();
	}

	public static void returnEffect(string name, SEffect e) {
		initPool();
		push(effects, name, e);
	}

	/// <summary> 借子弹(子弹没有美术，新建一个带 FBullet 的对象)
	/// </summary>
	public static FBullet borrowBullet(string res) {
		initPool();
		FBullet b = pop(bullets, res) as FBullet;
		if (b == null) {
			b = new GameObject(res).AddComponent<FBullet>();
		}
		NGUITools.SetActive(b.gameObject, true);
		return b;
	}

	public static void returnBullet(string res, FBullet b) {
		initPool();
		NGUITools.SetActive(b.gameObject, false);
		push(bullets, res, b);
	}

	/// <summary> 空袭炸弹池
	/// </summary>
	public class AttackAirRaidPool : AbstractObjectPool<SAttackAirRaid> {
		// 初始化对象
		public override SAttackAirRaid createObject(string key = null) {
			GameObject go = Utl.cloneRes("prefab/effect/AttackAirRaid");
			return go.GetComponent<SAttackAirRaid>();
		}
	}
}
