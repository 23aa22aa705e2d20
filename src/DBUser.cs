/*
 * Keeps the player's account values as encoded ints alongside plain flags and per-NPC, per-task
 * and hero-piece tables. instance builds a fresh default player, while ToMap and parse round-trip
 * the whole record through a Hashtable. heroPatchs is the only table whose entries are converted
 * to and from objects (DBHeroPatch); the NPC and task tables move as raw Hashtables.
 */
using System.Collections;

/// <summary>
/// description:玩家数据。数字以NumEx编码保存,防止内存修改
/// </summary>
public class DBUser {
	int _uid;
	int _lev;
	int _guid_step;
	int _crystal;
	int _maxOrderNum;
	int _maxAttMailId;
	int _swz;
	int _type;

	public int uid { // 玩家id
		get{
			return NumEx.bio2Int(_uid);
		}
		set{
			_uid = NumEx.int2Bio(value);
		}
	}
	public int lev { // 玩家等级
		get{
			return NumEx.bio2Int(_lev);
		}
		set{
			_lev = NumEx.int2Bio(value);
		}
	}
	public int guid_step { // 新手引导步骤
		get{
			return NumEx.bio2Int(_guid_step);
		}
		set{
			_guid_step = NumEx.int2Bio(value);
		}
	}
	public int crystal { // 宝石
		get{
			return NumEx.bio2Int(_crystal);
		}
		set{
			_crystal = NumEx.int2Bio(value);
		}
	}
	public int maxOrderNum { // 建造队列(工人)数
		get{
			return NumEx.bio2Int(_maxOrderNum);
		}
		set{
			_maxOrderNum = NumEx.int2Bio(value);
		}
	}
	public int maxAttMailId { // 已知的最大战报id
		get{
			return NumEx.bio2Int(_maxAttMailId);
		}
		set{
			_maxAttMailId = NumEx.int2Bio(value);
		}
	}
	public int swz { // 奖杯(声望)
		get{
			return NumEx.bio2Int(_swz);
		}
		set{
			_swz = NumEx.int2Bio(value);
		}
	}
	public int type { // 2 = GM
		get{
			return NumEx.bio2Int(_type);
		}
		set{
			_type = NumEx.int2Bio(value);
		}
	}
	public bool needLoginReward;
	public int loginDay; // 第几天登录 (服务器计数, 只在登录应答里)
	public Hashtable heroPatchs = new Hashtable(); // gid -> DBHeroPatch
	public Hashtable npcsGoldRes = new Hashtable(); // npcId -> 已抢金币(long)
	public Hashtable npcsOilRes = new Hashtable(); // npcId -> 已抢石油(long)
	public Hashtable npcsStars = new Hashtable(); // npcId -> 星数
	public Hashtable taskDaily = new Hashtable(); // 任务id(string) -> 今日已领取

	public DBUser(){
		uid = 0;
		lev = 0;
		guid_step = 0;
		crystal = 0;
		maxOrderNum = 0;
		maxAttMailId = 0;
		swz = 0;
		type = 0;
	}

	/// <summary>
	/// 体验模式的默认玩家:1级,1个工人
	/// </summary>
	public static DBUser instance(int uid, int guid_step){
		DBUser u = new DBUser();
		u.uid = uid;
		u.guid_step = guid_step;
		u.lev = 1;
		u.maxOrderNum = 1;
		return u;
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable();
		map["uid"] = uid;
		map["lev"] = lev;
		map["guid_step"] = guid_step;
		map["crystal"] = crystal;
		map["maxOrderNum"] = maxOrderNum;
		map["maxAttMailId"] = maxAttMailId;
		map["swz"] = swz;
		map["type"] = type;
		map["needLoginReward"] = needLoginReward;
		Hashtable patchs = new Hashtable();
		// Keys are copied as they stand, while parse re-keys each patch by its parsed gid, so a
		// key that differs from the patch's gid changes after a round trip.
		foreach (DictionaryEntry de in heroPatchs) {
			patchs[de.Key] = ((DBHeroPatch)de.Value).ToMap();
		}
		map["heroPatchs"] = patchs;
		map["npcsGoldRes"] = npcsGoldRes;
		map["npcsOilRes"] = npcsOilRes;
		map["npcsStars"] = npcsStars;
		// These four tables go out as the same objects, not copies. loginDay is never written
		// here, so a map produced by ToMap parses back with loginDay 0.
		map["taskDaily"] = taskDaily;
		return map;
	}

	public static DBUser parse(Hashtable map){
		if (map == null)
			return null;
		DBUser u = new DBUser();
		u.uid = MapEx.getInt(map, "uid");
		u.lev = MapEx.getInt(map, "lev");
		u.guid_step = MapEx.getInt(map, "guid_step");
		u.crystal = MapEx.getInt(map, "crystal");
		u.maxOrderNum = MapEx.getInt(map, "maxOrderNum");
		u.maxAttMailId = MapEx.getInt(map, "maxAttMailId");
		u.swz = MapEx.getInt(map, "swz");
		u.type = MapEx.getInt(map, "type");
		u.needLoginReward = MapEx.getBool(map, "needLoginReward");
		u.loginDay = MapEx.getInt(map, "loginDay");
		Hashtable patchs = MapEx.getMap(map, "heroPatchs");
		if (patchs != null) {
			foreach (Hashtable m in patchs.Values) {
				DBHeroPatch p = DBHeroPatch.parse(m);
				// Patches with the same gid collapse into one entry, and the last enumerated wins.
				u.heroPatchs[p.gid] = p;
			}
		}
		// A present table replaces the default and stays shared with the input map. An absent or
		// non-Hashtable value keeps the empty default, so these fields are never null after parse.
		u.npcsGoldRes = MapEx.getMap(map, "npcsGoldRes") ?? u.npcsGoldRes;
		u.npcsOilRes = MapEx.getMap(map, "npcsOilRes") ?? u.npcsOilRes;
		u.npcsStars = MapEx.getMap(map, "npcsStars") ?? u.npcsStars;
		u.taskDaily = MapEx.getMap(map, "taskDaily") ?? u.taskDaily;
		return u;
	}
}
