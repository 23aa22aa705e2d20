/*
 * Static pools for effects, bullets and air-raid bombs, each with its own createObject. Effects
 * are loaded by name from prefab/effect and parented under the island. Bullets are bare
 * GameObjects that carry FBullet. Bombs are cloned from one fixed prefab.
 */
using UnityEngine;

/// <summary> 特效和子弹的对象池，按名字各一个空闲栈
/// </summary>
public class SEffectPool {
	public static AttackAirRaidPool attackAirRaidPool = new AttackAirRaidPool();
	static EffectPool effects = new EffectPool();
	static BulletPool bullets = new BulletPool();

	/// <summary> 池在定义时已建好，借的时候才创建对象
	/// </summary>
	public static void initPool() {
	}

	/// <summary> 借特效，没有该特效的预制体时返回 null
	/// </summary>
	public static SEffect borrowEffect(string name) {
		return effects.borrowObject(name);
	}

	public static void returnEffect(string name, SEffect e) {
		effects.returnObject(e);
	}

	public static FBullet borrowBullet(string res) {
		FBullet b = bullets.borrowObject(res);
		// A bullet is switched on when borrowed and off when returned, so idle pooled bullets stay
		// inactive.
		NGUITools.SetActive(b.gameObject, true);
		return b;
	}

	public static void returnBullet(string res, FBullet b) {
		NGUITools.SetActive(b.gameObject, false);
		bullets.returnObject(b);
	}

	class EffectPool : AbstractObjectPool<SEffect> {
		public override SEffect createObject(string key = null) {
			// The key is the prefab name under prefab/effect. SIsland.self must already exist,
			// because the new effect is parented under it.
			Object prefab = Resources.Load("prefab/effect/" + key);
			if (prefab == null) return null;
			GameObject go = Object.Instantiate(prefab) as GameObject;
			// The effect starts inactive so it shows nothing until it is played.
			go.SetActive(false);	// show 时再激活并播放
			go.transform.parent = SIsland.self.transform;
			return go.GetComponent<SEffect>();
		}
	}

	/// <summary> 子弹没有美术，新建一个带 FBullet 的对象
	/// </summary>
	class BulletPool : AbstractObjectPool<FBullet> {
		public override FBullet createObject(string key = null) {
			return new GameObject(key).AddComponent<FBullet>();
		}
	}

	/// <summary> 空袭炸弹池
	/// </summary>
	public class AttackAirRaidPool : AbstractObjectPool<SAttackAirRaid> {
		// 初始化对象
		public override SAttackAirRaid createObject(string key = null) {
			// The key is ignored here, since every bomb comes from the same prefab.
			GameObject go = Utl.cloneRes("prefab/effect/AttackAirRaid");
			return go.GetComponent<SAttackAirRaid>();
		}
	}
}
