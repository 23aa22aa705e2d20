/*
 * Plays a pooled resource-collection animation at a world position, for gold (type "g") or oil
 * (any other type). play clamps the level, borrows an instance from the level-1 gold or oil pool
 * and starts it. When its AnimationProc finishes, the instance returns itself to the pool chosen
 * again from its type and deactivates. The pool classes below create instances by cloning prefabs
 * by resource path.
 */
using UnityEngine;

public class SCollectRes : MonoBehaviour
{
	public string type;// g or o
	public int lev = 0;
	public AnimationProc animProc;

	/// <summary>
	/// One static pool per resource and level, shared by all instances.
	/// </summary>
	private static CollectResGold1Pool g1pool = new CollectResGold1Pool();
	private static CollectResGold2Pool g2pool = new CollectResGold2Pool();
	private static CollectResGold3Pool g3pool = new CollectResGold3Pool();
	private static CollectResGold4Pool g4pool = new CollectResGold4Pool();
	private static CollectResOil1Pool o1pool = new CollectResOil1Pool();
	private static CollectResOil2Pool o2pool = new CollectResOil2Pool();
	private static CollectResOil3Pool o3pool = new CollectResOil3Pool();
	private static CollectResOil4Pool o4pool = new CollectResOil4Pool();

	public static void play(Vector3 pos, string type, int lev){
		SCollectRes t = null;
		// The level is clamped to 1 to 4, so 0 or less becomes 1 and 7 becomes 4; the clamped
		// value is stored on the instance.
		lev = lev <= 0 ? 1 : lev > 4 ? 4 : lev;
		if(type == "g"){
			t = g1pool.borrowObject();
		}else{
			t = o1pool.borrowObject();
		}
		t.transform.position = pos;
		t.type = type;
		t.lev = lev;
		t.doPlay();
	}

	public void doPlay(){
		// The finish callback is set again on every play because pooled instances are reused.
		animProc.onFinish = new AnimationProc.FinishCallback(onFinishPlay);
		NGUITools.SetActive(gameObject, true);
	}

	private void onFinishPlay(object obj){
		// The pool is chosen from type again here, so type must not change while the animation
		// runs, or the instance goes back to the other pool.
		if(type == "g"){
			g1pool.returnObject(this);
		}else{
			o1pool.returnObject(this);
		}
		NGUITools.SetActive(gameObject, false);
	}
}

/// <summary>
/// Each pool class overrides createObject to clone one prefab by resource path and return its
/// SCollectRes component; the key argument is not used.
/// </summary>
public class CollectResGold1Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/gold");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResGold2Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/gold2");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResGold3Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/gold3");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResGold4Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/gold4");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResOil1Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/oil");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResOil2Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/oil2");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResOil3Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/oil3");
		return go.GetComponent<SCollectRes>();
	}
}
public class CollectResOil4Pool : AbstractObjectPool<SCollectRes> {
	// 初始化对象
	public override SCollectRes createObject(string key = null){
		GameObject go = Utl.cloneRes("prefab/scene/collectRes/oil4");
		return go.GetComponent<SCollectRes>();
	}
}
