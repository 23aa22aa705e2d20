/*
 * Converts between the server's B2-serialized map structures and the game's data objects, and
 * provides helpers over the shared game state. Save methods turn an object's map into bytes with
 * B2OutputStream in a MemoryStream and write them to a file in one call. Load methods read the
 * bytes back, deserialize a Hashtable and pass it to the matching parse method; the two coroutine
 * loaders report their result through a callback. Most other helpers read or change the static
 * state in GlVar and SIsland.self, so that state must be loaded before they run. resToGems and
 * timeToGems price amounts in gems by piecewise-linear interpolation, and getResGoods uses
 * resToGems to build the resource shop list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using BIO2;
using ServiceClientBuilder;
using UnityEngine;

/// <summary>
/// 数据帮助接口。将服务器的数据结构与游戏内的数据结构进行转换。
/// 本地数据库结构见c_php\intf\dbs.php文件。
/// </summary>
public static class DBUtl
{
	/// <summary>
	/// Bare file names that Utl.dataPath resolves to full paths; saveUser and getUser share
	/// FILE_USER, and the parameterless island overloads share FILE_ISLAND.
	/// </summary>
	private const string FILE_USER = "user.b";
	private const string FILE_ISLAND = "island.b";
	/// <summary>
	/// Gem price of the next builder queue slot, indexed by the current
	/// GlVar.userInfor.maxOrderNum; for example, maxOrderNum 2 gives 500. With five entries,
	/// getResGoods offers the slot only while maxOrderNum is below 5. Each entry is stored as
	/// Utl.int2Bio bytes and read back with Utl.bio2Int.
	/// </summary>
	private static ArrayList builderCost = ListEx.builder().Add(Utl.int2Bio(0)).Add(Utl.int2Bio(250)).Add(Utl.int2Bio(500)).Add(Utl.int2Bio(1000)).Add(Utl.int2Bio(2000)).ToList();
	/// <summary>
	/// Fixed quantities and prices for getResGoods, stored as Utl.int2Bio bytes and turned back
	/// into ints with Utl.bio2Int whenever an offer is built.
	/// </summary>
	private static byte[] _1Vlue = Utl.int2Bio(1);
	private static byte[] _10Vlue = Utl.int2Bio(10);
	private static byte[] _60Vlue = Utl.int2Bio(60);
	private static byte[] _490Vlue = Utl.int2Bio(490);
	private static byte[] _15Vlue = Utl.int2Bio(15);
	private static byte[] _2000Vlue = Utl.int2Bio(2000);
	private static byte[] _20Vlue = Utl.int2Bio(20);

	/// <summary>
	/// 只有在taste模式下，保存用户信息！
	/// </summary>
	/// <param name="user"></param>
	public static void saveUser (DBUser user)
	{
		// Writes nothing outside taste mode, so outside that mode the stored user file keeps
		// whatever an earlier taste-mode session wrote.
		if (null == user || false == GlVar.isTasteMode) {
			return;
		}

		MemoryStream stream = new MemoryStream ();
		string file = Utl.dataPath (FILE_USER);
		// The map is first serialized into memory so that File.WriteAllBytes can replace the whole
		// file in one call.
		B2OutputStream.writeObject (stream, user.ToMap ());
		stream.Position = 0;
		byte[] data = stream.ToArray ();
		stream.Close ();
		File.WriteAllBytes (file, data);
	}

	/// <summary>
	/// Does not check taste mode: it reads whatever user file exists and returns null only when the
	/// file is absent.
	/// </summary>
	public static DBUser getUser ()
	{
		string file = Utl.dataPath (FILE_USER);
		if (File.Exists (file)) {
			byte[] bs = File.ReadAllBytes (file);
			MemoryStream ms = new MemoryStream ();
			ms.Position = 0;
			ms.Write (bs, 0, bs.Length);
			ms.Position = 0;
			// The file must hold a map as written by saveUser; any other top-level B2 object makes
			// this cast throw InvalidCastException.
			Hashtable map = (Hashtable)B2InputStream.readObject (ms);
			ms.Close ();
			return DBUser.parse (map);
		}
		return null;
	}

	/// <summary>
	/// Resolves the default island path and delegates; null or non-taste-mode calls return before
	/// the path is built.
	/// </summary>
	public static void saveIsland (DBIsland island)
	{
		if (null == island || false == GlVar.isTasteMode) {
			return;
		}
		string file = Utl.dataPath (FILE_ISLAND);
		saveIsland (file, island);
	}

	public static void saveIsland (string file, DBIsland island)
	{
		// The taste-mode gate applies even when the caller passes an explicit path, so outside
		// taste mode no island file is ever written.
		if (null == island || false == GlVar.isTasteMode) {
			return;
		}
		string f = file;
		MemoryStream stream = new MemoryStream ();
		B2OutputStream.writeObject (stream, island.ToMap ());
		stream.Position = 0;
		byte[] data = stream.ToArray ();
		stream.Close ();
		File.WriteAllBytes (f, data);
	}

	/// <summary>
	/// Unlike the user and island savers, this one is not gated by taste mode; only a null battle
	/// is skipped. It serializes through DBBattle.toMap.
	/// </summary>
	public static void saveFightData (string file, DBBattle data)
	{
		if (null == data) {
			return;
		}
		MemoryStream stream = new MemoryStream ();
		B2OutputStream.writeObject (stream, data.toMap ());
		stream.Position = 0;
		byte[] bs = stream.ToArray ();
		stream.Close ();
		File.WriteAllBytes (file, bs);
	}

	/// <summary>
	/// Must run as a Unity coroutine. The callback always fires once with the parsed DBBattle, or
	/// with null when the read returned no bytes.
	/// </summary>
	public static IEnumerator getFightData (string file, DelegateWithParam finishCallbak)
	{
		byte[] data = null;
		DBBattle ret = null;
		// On Android the path is fetched through WWW and the coroutine yields until the download
		// completes. Elsewhere File.ReadAllBytes runs synchronously, so there the whole method
		// finishes in its first step.
		if (Application.platform == RuntimePlatform.Android) {
			WWW www = new WWW (file);
			yield return www;
			data = www.bytes;
		} else {
			data = File.ReadAllBytes (file);
		}
		// An empty or null read skips parsing, so ret stays null for the callback.
		if (null != data && data.Length > 0) {
			//解析数据
			MemoryStream ms = new MemoryStream ();
			ms.Write (data, 0, data.Length);
			ms.Position = 0;
			Hashtable map = (Hashtable)B2InputStream.readObject (ms);
			ms.Close ();
			ret = DBBattle.parse (map);
		}
		//调用回调函数
		if (finishCallbak != null)
			finishCallbak (ret);
	}

	public static DBIsland getIsland ()
	{
		string file = Utl.dataPath (FILE_ISLAND);
		return getIsland (file);
	}

	/// <summary>
	/// Shared by the default-path overload. A missing file returns null, and an existing file must
	/// hold a map that DBIsland.parse accepts.
	/// </summary>
	public static DBIsland getIsland (string file)
	{
		string f = file;
		if (File.Exists (f)) {
			byte[] bs = File.ReadAllBytes (f);
			MemoryStream ms = new MemoryStream ();
			ms.Write (bs, 0, bs.Length);
			ms.Position = 0;
			Hashtable map = (Hashtable)B2InputStream.readObject (ms);
			ms.Close ();
			DBIsland island = DBIsland.parse (map);
			return island;
		}
		return null;
	}

	/// <summary>
	/// 读取配置表文件(B2的ArrayList<Hashtable>)，每行用parse转换
	/// </summary>
	public static ArrayList readCfg (string file, System.Func<Hashtable, object> parse)
	{
		// The whole file must deserialize to an ArrayList whose items are all Hashtables; a
		// non-Hashtable row throws InvalidCastException in the foreach.
		ArrayList list = (ArrayList)B2InputStream.readObject (new MemoryStream (File.ReadAllBytes (file)));
		ArrayList rows = new ArrayList ();
		// Rows keep their file order, and each parse result is added unchanged, nulls included.
		foreach (Hashtable map in list) {
			rows.Add (parse (map));
		}
		return rows;
	}

	/// <summary>
	/// Same load flow as getFightData, but parses the bytes into a DBIsland. The callback receives
	/// null when nothing was read.
	/// </summary>
	public static IEnumerator getNPCIsland (string file, DelegateWithParam finishCallbak)
	{
		byte[] data = null;
		DBIsland ret = null;
		if (Application.platform == RuntimePlatform.Android) {
			WWW www = new WWW (file);
			yield return www;
			data = www.bytes;
		} else {
			data = File.ReadAllBytes (file);
		}
		if (null != data && data.Length > 0) {
			//解析数据
			MemoryStream ms = new MemoryStream ();
			ms.Write (data, 0, data.Length);
			ms.Position = 0;
			Hashtable map = (Hashtable)B2InputStream.readObject (ms);
			ms.Close ();
			ret = DBIsland.parse (map);
		}
		//调用回调函数
		if (finishCallbak != null)
			finishCallbak (ret);
	}

	/// <summary>
	/// 获取配置文件中兵种数据，用于兵营 和军械所
	/// </summary>
	/// <param name="arsenal">军械所数据 or 兵营数据</param>
	/// <returns></returns>
	public static ArrayList getCfgShips (SBuilding arsenal)
	{
		// Builds one DBIslandUnit per distinct GID among the war-unit rows whose Type equals
		// warType. The first row met for a GID decides its lock state, and later rows with the
		// same GID are skipped.
		int warType = 1000;
		Hashtable map = new Hashtable ();
		DBCFWarUnitData.init ();
		int num = DBCFWarUnitData.datas.Count;
		DBWarUnit dbwarSource = null;
		ArrayList ret = new ArrayList ();
		for (int i = 0; i < num; i++) {
			// The as-cast gives null for a non-DBWarUnit entry, and the following Type access
			// would then throw, so every entry in datas is expected to be a DBWarUnit.
			dbwarSource = DBCFWarUnitData.datas [i] as DBWarUnit;
			if (dbwarSource.Type == warType
				&& null == map [dbwarSource.GID]) {
				DBIslandUnit isus = new DBIslandUnit ();
				isus.type = 1000;
				isus.gid = dbwarSource.GID;
				isus.bid = arsenal.data.bid;
				// The count comes from the global island for this unit's gid and this building's
				// bid, so two buildings of the same kind report separate counts.
				isus.num = GlVar.islandInfor.getShipNumbyBID (isus.gid, isus.bid);
				// A unit unlocks once the building level reaches the row's ArsenalLev; for
				// example, a level-3 building with ArsenalLev 4 keeps the unit locked.
				if (arsenal.data.lev >= dbwarSource.ArsenalLev) {
					isus.isLock = false;
				} else {
				
					isus.isLock = true;
				}
				isus.lev = 1;
				//科技号决定兵营中各兵种等级
				if (dbwarSource.TechTypeID > 0 && GlVar.islandInfor.TechCenter != null) {
					// The tech level is looked up in techMapShip by the unit's TechTypeID, not by
					// its GID.
					object techLev = GlVar.islandInfor.TechCenterFeature.techMapShip [dbwarSource.TechTypeID];
					// A missing entry means tech level 1. A present entry must be a boxed int, or
					// the cast throws.
					int tlev = null == techLev ? 1 : (int)techLev;
					ArrayList tail = DBCFWarUnit.getbyGID (dbwarSource.GID);
					foreach (DBWarUnit da in tail) {
						// The first row of this GID whose TechlevLimit equals the tech level sets
						// the level; for example, tech level 3 matching a row with Lev 2 gives lev
						// 2. If no row matches, lev stays 1.
						if (da.TechlevLimit == tlev) {
							isus.lev = da.Lev;
							break;
						}
					}
				}
				ret.Add (isus);
				// Recording the GID here is what makes the null check above skip later rows of the
				// same unit.
				map [isus.gid] = isus;
			}
		}
		map.Clear ();
		map = null;
		return ret;
	}

	/// <summary>
	/// Walks DBCFBuildingData.datas for rows of Type 4 and keeps the first row per GID. Each result
	/// sets only gid, isLock and lev.
	/// </summary>
	public static ICollection getCfgDefenses (SBuilding arsenal)
	{
		int warType = 4;
		Hashtable map = new Hashtable ();
		DBCFWarUnitData.init ();
		foreach (DBBuilding source in DBCFBuildingData.datas) {
			// The first building row per GID wins, and its ArsenalLev is compared with the
			// building's level to decide the lock.
			if (source.Type == warType && null == map [source.GID]) {
				DBIslandUnit isus = new DBIslandUnit ();
				isus.gid = source.GID;
				if (arsenal.data.lev >= source.ArsenalLev) {
					isus.isLock = false;
				} else {
					
					isus.isLock = true;
				}
				isus.lev = 1;
				map [isus.gid] = isus;
			}
		}
		// Returns the Values of a Hashtable, so the order of the result does not follow config
		// order.
		return map.Values;
	}

	/// <summary>
	/// Keeps rows of the given Type. Outside NPC editing, rows whose visible flag is true are left
	/// out; in NPC edit mode every row of the type is kept.
	/// </summary>
	public static ArrayList getCfgGoodsByType (int type)
	{
		DBCFShopData.init ();
		ArrayList ret = new ArrayList ();
		foreach (DBShop d in DBCFShopData.datas) {
			if (type != d.Type || (false == GlVar.isEditNPC && d.visible)) {
				continue;
			}
			ret.Add (d);
		}
		return ret;
	}

	/// <summary>
	/// Collects the level-1 row of each distinct GID, skipping Type 1002 and GIDs 1017 and 1018,
	/// then sorts the list with WarUnitSort.
	/// </summary>
	public static ArrayList getCfgTech ()
	{
		DBCFWarUnitData.init ();
		ArrayList ret = new ArrayList ();
		Hashtable rids = new Hashtable ();
		DBWarUnit dbwarSource = null;
		foreach (DBWarUnit d in DBCFWarUnitData.datas) {
			// rids marks GIDs already seen, so a GID is handled once no matter how many level rows
			// it has.
			if (null != rids [d.GID] || d.Type == 1002) {
				continue;
			}
			rids [d.GID] = d.GID;
			// A GID without a level-1 row adds nothing even though it is marked as seen.
			dbwarSource = DBCFWarUnit.getbyGIDAndLev (d.GID, 1);
			if (dbwarSource != null && d.GID != 1017 && d.GID != 1018) {
				ret.Add (dbwarSource);
			}
		}
		ret.Sort (new WarUnitSort ());
		rids.Clear ();
		rids = null;
		return ret;
	}

	public static string getBuildingIcon (DBBuilding b)
	{
		// Every branch builds the same string, so the icon name is "buildingIcon_" plus Icon for
		// every building type.
		switch (b.Type) {
		case DBConstDefine.TYPE_BUILDING_HEADQUARTERS:
		case DBConstDefine.TYPE_BUILDING_TRAP:
		case DBConstDefine.TYPE_BUILDING_DEFENSES:
			return "buildingIcon_" + b.Icon;
		default:
			return "buildingIcon_" + b.Icon;
		}
	}

	public static string getShipIcon (DBWarUnit s)
	{
		return "ShipIcon_" + s.Icon;
	}

	/// <summary>
	/// The gid must have a level-1 war-unit row; a null lookup would throw on NameKey. getHeroName
	/// does the same lookup with a null guard.
	/// </summary>
	public static string getShipName (int gid)
	{
		DBWarUnit data = DBCFWarUnit.getbyGIDAndLev (gid, 1);
		return Utl.getLocString (data.NameKey);
	}
	

	
	public static string getShipIcon (int gid)
	{
		DBWarUnit data = DBCFWarUnit.getbyGIDAndLev (gid, 1);
		return getShipIcon (data);
	}

	/// <summary>
	/// A missing level-1 skill row is logged and yields an empty string, so callers get no icon
	/// name.
	/// </summary>
	public static string getSkillIcon (int gid)
	{
		DBMagic dat = DBCFMagic.getbyGIDAndLev (gid, 1);
		if (dat == null) {
			Debug.LogError ("Get skill infor error. gid==" + gid);
			return string.Empty;
		}
		return "icon_icon_" + dat.Icon;
	}

	/// <summary>
	/// Returns the first row in config order that matches both the tech type and the tech level, or
	/// null when none matches.
	/// </summary>
	public static DBWarUnit getUnitByTechGidAndLev (int tgid, int tlev)
	{
		DBCFWarUnitData.init ();
		foreach (DBWarUnit d in DBCFWarUnitData.datas) {
			if (d.TechTypeID == tgid && d.TechlevLimit == tlev) {
				return d;
			}
		}
		return null;
	}

	/// <summary>
	/// Frames one object for sending: the B2-encoded length of the payload first, then the payload
	/// bytes.
	/// </summary>
	public static byte[] createMessage (object obj)
	{
		MemoryStream ms = new MemoryStream ();
		MemoryStream ms2 = new MemoryStream ();
		ms.Position = 0;
		ms2.Position = 0;
		
		B2OutputStream.writeObject (ms, obj);
		// ms was written from position 0, so its position after the write equals the payload
		// length in bytes.
		int len = (int)ms.Position;
		// For a 20-byte payload, the result is writeInt's encoding of 20 followed by those 20
		// bytes.
		B2OutputStream.writeInt (ms2, len);
		ms2.Write (ms.ToArray (), 0, len);
		int l = (int)ms2.Position;
		byte[] ret = new byte[l];
		ms2.Position = 0;
		// ms2 is rewound so that Read copies the whole frame into ret from the start.
		ms2.Read (ret, 0, l);
		return ret;
	}

	/// <summary>
	/// Stores the cell under its own gIndex in the global island layout. In DEFEND_MODE the same
	/// cell object is also stored in the live island's layout.
	/// </summary>
	public static void refreshIslandInfor (DBIslandGridCell cellData)
	{
		GlVar.islandInfor.layoutOfDock [cellData.gIndex] = cellData;
		if (GlVar.gameMode == WarMode.DEFEND_MODE) {
			SIsland.self.data.layoutOfDock [cellData.gIndex] = cellData;
		}
	}

	/// <summary>
	/// Same as the single-argument overload, but the layout key is passed in, so the cell's own
	/// gIndex is not used.
	/// </summary>
	public static void refreshIslandInfor (int gindex, DBIslandGridCell cellData)
	{
		GlVar.islandInfor.layoutOfDock [gindex] = cellData;
		if (GlVar.gameMode == WarMode.DEFEND_MODE) {
			SIsland.self.data.layoutOfDock [gindex] = cellData;
		}
	}

	public static void refreshIslandInfor (DBIslandUnit ship)
	{
		// The unit is appended rather than merged, so several entries with the same gid can sit in
		// the ships list.
		GlVar.islandInfor.ships.Add (ship);
		if (GlVar.gameMode == WarMode.DEFEND_MODE) {
			SIsland.self.data.ships.Add (ship);
		}
		DBPrefsTask.addShip (ship.gid, ship.num);
	}

	/// <summary>
	/// 确认资源是否够，用于在城市使用道具（造船，升级建筑，科技研究）
	/// </summary>
	/// <returns><c>true</c> if this instance is res enough the specified resType res; otherwise, <c>false</c>.</returns>
	/// <param name="resType">Res type.</param>
	/// <param name="res">Res.</param>
	public static bool isResEnough (string resType, long res)
	{
		// Only "o" selects oil; every other string, including "g" and null, is checked against
		// gold. Example: oil 300, res 500, type "o" gives false.
		if (resType == "o") {
			if (GlVar.islandInfor.oil < res) {
				return false;
			}
		} else {
			if (GlVar.islandInfor.gold < res) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Gives the surplus, which is negative when short; for example, gold 200 and res 500 gives
	/// -300. The long difference is truncated to int.
	/// </summary>
	public static int diffRes (string resType, long res)
	{
		if (resType == "o") {
			return (int)(GlVar.islandInfor.oil - res);
		} else {
			return (int)(GlVar.islandInfor.gold - res);
		}
	}

	/// <summary>
	/// Only the exact string "g" counts as gold; isResEnough and diffRes treat every non-"o" type
	/// as gold anyway.
	/// </summary>
	public static bool isGold (string resType)
	{
		if (resType == "g") {
			return true;
		}
		return false;
	}

	public static bool isOil (string resType)
	{
		if (resType == "o") {
			return true;
		}
		return false;
	}
	/// <summary>
	/// 用于怪物攻城，金币矿山产生后，剩余金币数
	/// </summary>
	/// <returns>The gold.</returns>
	/// <param name="island">Island.</param>
	public static int totalGold (DBIsland island)
	{
		// Adds each cell's uncollected resProc to the stored gold. A cell with gid 5 must carry a
		// DBBuildingFeatureRes, or the cast throws.
		long ret = island.gold;
		foreach (DBIslandGridCell da in island.layoutOfDock.Values) {
			if (da.gid == 5) {
				ret += ((DBBuildingFeatureRes)da.buildingFeatures).resProc;
			}
		}
		return (int)ret;
	}

	/// <summary>
	/// 用于怪物攻城，金币矿山产生后，剩余油料数
	/// </summary>
	/// <returns>The oil.</returns>
	/// <param name="island">Island.</param>
	public static int totalOil (DBIsland island)
	{
		// Same sum as totalGold, but for oil and cells with gid 4; the long total is truncated to
		// int on return.
		long ret = island.oil;
		foreach (DBIslandGridCell da in island.layoutOfDock.Values) {
			if (da.gid == 4) {
				ret += ((DBBuildingFeatureRes)da.buildingFeatures).resProc;
			}
		}
		return (int)ret;
	}

	/// <summary>
	/// Sums unit counts and skips null entries, then adds one per hero in the defend state.
	/// Example: ships of 10 and 5 plus two defending heroes gives 17.
	/// </summary>
	public static int totalShip ()
	{
		int ret = 0;
		foreach (DBIslandUnit tip in GlVar.islandInfor.ships) {
			if (null != tip) {
				ret += tip.num;
			}
		}
		DBHero d = null;
		foreach (DictionaryEntry da in GlVar.islandInfor.heros) {
			d = (DBHero)da.Value;
			if (null != d && d.state == DBConstDefine.HEROS_STATE_DEFEND) {
				ret++;
			}
		}
		return ret;
	}

	/// <summary>
	/// The offense flag chooses the tech centre: the global island's when true, SIsland.self's when
	/// false. With no tech centre the level is 1.
	/// </summary>
	public static int shipTechLev (int gid, bool offense)
	{
		if (offense) {
			if (GlVar.islandInfor.TechCenter == null) {
				return 1;
			}
		} else if (SIsland.self.techCenter == null) {
			return 1;
		}
		
		int ret = 0;
		if (offense) {
			ret = MapEx.getInt (GlVar.islandInfor.TechCenterFeature.techMapShip, gid);
		} else {
			ret = MapEx.getInt (SIsland.self.techCenter.featureData.techMapShip, gid);
		}
		// The tech level is capped at the gid's maximum and raised to at least 1. Example: stored
		// 7 with max 5 gives 5; a stored value of 0 or less gives 1.
		int maxLev = DBCFWarUnit.getMaxLev (gid);
		ret = maxLev < ret ? maxLev : ret;
		return ret <= 0 ? 1 : ret;
	}

	public static int getHeadLevOpenWalls ()
	{
		int lev = SIsland.self.headquarters.lev;
		// The headquarters level is passed as both GID and level for this lookup, as
		// isCanCreateBuilding and isCanBuySkill also do. A missing row yields 0 walls.
		DBHeadquartersLevs tlev = DBCFHeadquartersLevs.getbyGIDAndLev (lev, lev);
		if (tlev == null) {
			return 0;
		}
		return tlev.Wall;
	}

	/// <summary>
	/// Converts a resource amount to gems by linear interpolation between the paired points in
	/// nresources and ngems.
	/// </summary>
	public static int resToGems (int resources)
	{
		int[] nresources = new int[]{ 100, 1000, 10000, 100000, 1000000, 10000000 };
		int[] ngems = new int[]{ 1, 5, 25, 125, 600, 3000 };
		const int diff = 8001000;
		// Any amount up to 100, including zero and negatives, costs the minimum 1 gem.
		if (resources <= nresources [0]) {
			return ngems [0];
		}
		int ret;
		int index = 0;
		// index picks the segment whose upper bound is the first breakpoint at or above resources,
		// for amounts up to 1,000,000.
		if (nresources [0] < resources && resources <= nresources [1]) {
			index = 1;
		} else if (nresources [1] < resources && resources <= nresources [2]) {
			index = 2;
		} else if (nresources [2] < resources && resources <= nresources [3]) {
			index = 3;
		} else if (nresources [3] < resources && resources <= nresources [4]) {
			index = 4;
		}
		if (index > 0) {
			// The divisor is resources per gem on the segment. Example: 500 lies in 100–1,000 at
			// 225 per gem, so 400/225 + 1 ≈ 2.78 rounds to 3.
			ret = (int)Mathf.RoundToInt ((resources - nresources [index - 1]) / ((float)(nresources [index] - nresources [index - 1])
			/ (ngems [index] - ngems [index - 1])) + ngems [index - 1]);
			return ret;
		}
		// From 1,000,000 up to diff, the last segment (1,000,000–10,000,000, 600–3000 gems, 3750
		// per gem) is used. The next branch computes the same line.
		if (nresources [4] < resources && resources <= diff) {
			ret = (int)Mathf.RoundToInt ((resources - nresources [nresources.Length - 2]) / ((float)(nresources [nresources.Length - 1] - nresources [nresources.Length - 2])
			/ (ngems [ngems.Length - 1] - ngems [ngems.Length - 2])) + ngems [ngems.Length - 2]);
			return ret;
		}
		if (diff < resources && resources <= nresources [5]) {
			index = 5;
			ret = (int)Mathf.RoundToInt ((resources - nresources [index - 1]) / ((float)(nresources [index] - nresources [index - 1])
			/ (ngems [index] - ngems [index - 1])) + ngems [index - 1]);
			return ret;
		}
		// Amounts above 10,000,000 are split into whole diff blocks plus a remainder. Example:
		// 20,000,000 is 2 × resToGems(8,001,000)=2467 plus resToGems(3,998,000)=1399, giving 6333.
		if (resources > nresources [5]) {
			return resToGems (resources % diff) + resources / diff * resToGems (diff);
		}
		return 0;
	}

	/// <summary>
	/// Converts a duration in seconds to gems by linear interpolation between the paired points in
	/// nseconds and ngems, rounding down.
	/// </summary>
	public static int timeToGems (int seconds)
	{
		int[] nseconds = new int[]{ 60, 3600, 86400, 604800 };
		int[] ngems = new int[]{ 1, 20, 260, 1000 };
		const int further = 404800;
		int ret = 0;
		if (seconds <= nseconds [0]) {
			ret = ngems [0];
			return ret;
		}
		int index = 0;
		// Segment 1 covers up to an hour and segment 2 up to a day. Everything longer uses segment
		// 3, so durations past 604,800 seconds extend that line.
		if (nseconds [0] < seconds && seconds <= nseconds [1]) {
			index = 1;
		} else if (nseconds [1] < seconds && seconds <= nseconds [2]) {
			index = 2;
		} else {
			index = 3;
		}
		if (index > 0) {
			// Example: 1800 seconds gives 1740 / (3540/19) + 1 ≈ 10.34, floored to 10. Two weeks
			// (1,209,600) gives 1123200/700.54 + 260, which is 1863.
			ret = (int)Mathf.FloorToInt ((seconds - nseconds [index - 1]) / ((float)(nseconds [index] - nseconds [index - 1])
			/ (ngems [index] - ngems [index - 1])) + ngems [index - 1]);
			return ret;
		}
		return ret;
	}

	/// <summary>
	/// 处理离线期间，建筑的升级问题
	/// 
	/// </summary>
	/// <param name="island"></param>
	/// <param name="storeGold"></param>
	/// <param name="storeOil"></param>
	public static void maxStoreRes (DBIsland island, out int storeGold, out int storeOil)
	{
		// Adds the config capacity of every gold and oil store at its current level, then adds a
		// base 1000 to each total.
		storeGold = 0;
		storeOil = 0;
		ArrayList list = new ArrayList ();
		DBIslandGridCell cell = null;
		DBBuilding pbData = null;
		// The layout values are copied into a list first so they can be walked by index.
		list.AddRange (island.layoutOfDock.Values);
		for (int i = 0; i < list.Count; i++) {
			DBIslandGridCell cellData = list [i] as DBIslandGridCell;
			// A store whose level has no config row adds nothing. Example: two gold stores of 5000
			// each give storeGold 11000.
			if (cellData.gid == DBConstDefine.GID_BUILDING_GOLD_STORE) {
				pbData = DBCFBuilding.getbyGIDAndLev (cellData.gid, cellData.lev);
				if (pbData != null) {
					storeGold = storeGold + pbData.MaxStoredGold;
				}
			} else if (cellData.gid == DBConstDefine.GID_BUILDING_OIL_STORE) {
				pbData = DBCFBuilding.getbyGIDAndLev (cellData.gid, cellData.lev);
				if (pbData != null) {
					storeOil = storeOil + pbData.MaxStoredOil;
				}
			}
		}
		storeGold = storeGold + 1000;
		storeOil = storeOil + 1000;
		list.Clear ();
		list = null;
	}

	/// <summary>
	/// Builds the gem-priced shop list: a builder slot while one can still be bought, two chest
	/// packs, two gem packs, then gold and oil top-up offers sized from storage capacity.
	/// </summary>
	public static ArrayList getResGoods ()
	{
		DBShopRes dbshop_res;
		ArrayList ret = new ArrayList ();
		// The current maxOrderNum is the index into builderCost, so each bought slot raises the
		// price of the next one.
		if (GlVar.userInfor.maxOrderNum < builderCost.Count) {	//建造队列
			dbshop_res = new DBShopRes ();
			dbshop_res.Icon = "icon_icon_build";
			dbshop_res.BuyResType = "b";
			dbshop_res.BuyResValue = Utl.bio2Int (_1Vlue);
			dbshop_res.Closed = false;
			dbshop_res.CostResType = "c";
			dbshop_res.CostResValue = Utl.bio2Int ((byte[])builderCost [GlVar.userInfor.maxOrderNum]);
			dbshop_res.NameKey = "BuilderQueue";
			ret.Add (dbshop_res);
		}
		dbshop_res = new DBShopRes ();	//1个宝箱
		dbshop_res.Icon = "icon_xiangzi2";
		dbshop_res.BuyResType = "x";
		dbshop_res.BuyResValue = Utl.bio2Int (_1Vlue);
		dbshop_res.Closed = false;
		dbshop_res.CostResType = "c";
		dbshop_res.CostResValue = Utl.bio2Int (_60Vlue);
		dbshop_res.NameKey = "PetTreasureBox";
		ret.Add (dbshop_res);
		dbshop_res = new DBShopRes ();	//10个宝箱
		dbshop_res.Icon = "icon_xiangzi2";
		dbshop_res.BuyResType = "x";
		dbshop_res.BuyResValue = Utl.bio2Int (_10Vlue);
		dbshop_res.Closed = false;
		dbshop_res.CostResType = "c";
		dbshop_res.CostResValue = Utl.bio2Int (_490Vlue);
		dbshop_res.NameKey = "10PetTreasureBox";
		ret.Add (dbshop_res);
		// The gem packs are priced in the "rmb" resource type; shopgem2m is the only entry with
		// Monthly set to true.
		DBShopRes shopgem1 = new DBShopRes ();
		shopgem1.Identifier = "1";
		shopgem1.NameKey = "BuyGem";
		shopgem1.Icon = "icon_iconzd5";
		shopgem1.BuyResType = "c";
		shopgem1.BuyResValue = Utl.bio2Int (_15Vlue);
		shopgem1.Monthly = false;
		shopgem1.CostResType = "rmb";
		shopgem1.CostResValue = Utl.bio2Int (_1Vlue);
		ret.Add (shopgem1);
		DBShopRes shopgem2m = new DBShopRes ();
		shopgem2m.Identifier = "9";
		shopgem2m.NameKey = "BuyMonthGem";
		shopgem2m.Icon = "icon_iconzd5";
		shopgem2m.BuyResType = "c";
		shopgem2m.BuyResValue = Utl.bio2Int (_2000Vlue);
		shopgem2m.Monthly = true;
		shopgem2m.CostResType = "rmb";
		shopgem2m.CostResValue = Utl.bio2Int (_20Vlue);
		ret.Add (shopgem2m);
		int storeGold = 0;
		int storeOil = 0;
		// Capacity includes the base 1000 from maxStoreRes, so even an island without stores gets
		// top-up offers up to 1000.
		maxStoreRes (GlVar.islandInfor, out storeGold, out storeOil);
		long goldNow = GlVar.islandInfor.gold;
		// The first offer is 10% of capacity, truncated; for example, storeGold 11000 gives 1100.
		int count = (int)(storeGold * 0.1f);
		int r = 0;

		int reduce = 0;
		float persent = 1f;
		// While the event config is active, resCostReduce is a percentage taken off every gold and
		// oil gem price.
		if (MapEx.getBool (GlVar.FAEventCfg, "isActive")) {
			reduce = MapEx.getInt (GlVar.FAEventCfg, "resCostReduce");
			Debug.Log ("reduce==" + reduce);
			// Float division keeps the fraction: reduce 20 gives persent 0.8, and (int)(23 × 0.8)
			// prices that offer at 18 gems.
			persent = 1f - reduce / 100f;
			Debug.Log ("persent==" + persent);
		} else {
			persent = 1f;
		}

		// The 10% and 50% packs are offered only if they fit under capacity. Example: capacity
		// 11000 and gold 2000 gives 1100 for 5 gems, 5500 for 15 gems, and the 9000 fill for 23
		// gems.
		if (count + goldNow < storeGold) {
			r = resToGems (count);
			dbshop_res = new DBShopRes ();	//1个金矿材料
			dbshop_res.Icon = "icon_iconjb1";
			dbshop_res.BuyResType = "g";
			dbshop_res.BuyResValue = count;
			dbshop_res.Closed = false;
			dbshop_res.CostResType = "c";
			dbshop_res.CostResValue = (int)(r * persent);
			dbshop_res.NameKey = "GoldGoods1";
			ret.Add (dbshop_res);
			// The 50% pack is checked on its own, so it can be skipped while the 10% pack and the
			// fill offer are still listed.
			count = (int)(storeGold * 0.5f);
			if (count + goldNow < storeGold) {
				r = resToGems (count);
				dbshop_res = new DBShopRes ();	//9个金矿材料
				dbshop_res.Icon = "icon_iconjb2";
				dbshop_res.BuyResType = "g";
				dbshop_res.BuyResValue = count;
				dbshop_res.Closed = false;
				dbshop_res.CostResType = "c";
				dbshop_res.CostResValue = (int)(r * persent);
				dbshop_res.NameKey = "GoldGoods2";
				ret.Add (dbshop_res);
			}
			// The fill offer buys exactly up to capacity, and it disappears once gold is at or
			// above capacity.
			count = (int)(storeGold - goldNow);
			if (count > 0) {
				r = resToGems (count);
				dbshop_res = new DBShopRes ();	//16个金矿材料
				dbshop_res.Icon = "icon_iconjb3";
				dbshop_res.BuyResType = "g";
				dbshop_res.BuyResValue = count;
				dbshop_res.Closed = false;
				dbshop_res.CostResType = "c";
				dbshop_res.CostResValue = (int)(r * persent);
				dbshop_res.NameKey = "GoldGoods3";
				ret.Add (dbshop_res);
			}
		} else {
			// When even 10% no longer fits, only the exact fill offer is listed, if anything is
			// missing at all.
			count = (int)(storeGold - goldNow);
			if (count > 0) {
				r = resToGems (count);
				dbshop_res = new DBShopRes ();	//16个金矿材料
				dbshop_res.Icon = "icon_iconjb3";
				dbshop_res.BuyResType = "g";
				dbshop_res.BuyResValue = count;
				dbshop_res.Closed = false;
				dbshop_res.CostResType = "c";
				dbshop_res.CostResValue = (int)(r * persent);
				dbshop_res.NameKey = "GoldGoods3";
				ret.Add (dbshop_res);
			}
		}
		// The oil offers repeat the gold logic against storeOil and the current oil, with the same
		// discount.
		long oilNow = GlVar.islandInfor.oil;
		count = (int)(storeOil * 0.1f);
		r = 0;
		if (count + oilNow < storeOil) {
			r = resToGems (count);
			dbshop_res = new DBShopRes ();	//1个石油材料
			dbshop_res.Icon = "icon_iconss1";
			dbshop_res.BuyResType = "o";
			dbshop_res.BuyResValue = count;
			dbshop_res.Closed = false;
			dbshop_res.CostResType = "c";
			dbshop_res.CostResValue = (int)(r * persent);
			dbshop_res.NameKey = "OilGoods1";
			ret.Add (dbshop_res);
			count = (int)(storeOil * 0.5f);
			if (count + oilNow < storeOil) {
				r = resToGems (count);
				dbshop_res = new DBShopRes ();	//9个石油材料
				dbshop_res.Icon = "icon_iconss2";
				dbshop_res.BuyResType = "o";
				dbshop_res.BuyResValue = count;
				dbshop_res.Closed = false;
				dbshop_res.CostResType = "c";
				dbshop_res.CostResValue = (int)(r * persent);
				dbshop_res.NameKey = "OilGoods2";
				ret.Add (dbshop_res);
			}
			count = (int)(storeOil - oilNow);
			if (count > 0) {
				r = resToGems (count);
				dbshop_res = new DBShopRes ();	//16个石油材料
				dbshop_res.Icon = "icon_iconss3";
				dbshop_res.BuyResType = "o";
				dbshop_res.BuyResValue = count;
				dbshop_res.Closed = false;
				dbshop_res.CostResType = "c";
				dbshop_res.CostResValue = (int)(r * persent);
				dbshop_res.NameKey = "OilGoods3";
				ret.Add (dbshop_res);
			}
		} else {
			count = (int)(storeOil - oilNow);
			if (count > 0) {
				r = resToGems (count);
				dbshop_res = new DBShopRes ();	//16个石油材料
				dbshop_res.Icon = "icon_iconss3";
				dbshop_res.BuyResType = "o";
				dbshop_res.BuyResValue = count;
				dbshop_res.Closed = false;
				dbshop_res.CostResType = "c";
				dbshop_res.CostResValue = (int)(r * persent);
				dbshop_res.NameKey = "OilGoods3";
				ret.Add (dbshop_res);
			}
		}
		return ret;
	}

	/// <summary>
	/// EOLIC等级计算
	/// 0.23.0新算法
	/// </summary>
	/// <param name="Ra">我的VICTORY POINTS</param>
	/// <param name="Rb">对方的VICTORY POINTS</param>
	/// <param name="star">得到的星星数</param>
	/// <param name="isOffense">是否是进攻者</param>
	/// <returns></returns>
	public static int getCups (int Ra, int Rb, int star, bool isOffense)
	{
		// Sa and Sb are the logistic expected scores of the Elo rating system; they always add up
		// to 1. Equal ratings give 0.5 each.
		float Sa = 1.0f / (1.0f + Mathf.Pow (10, (Rb - Ra) / 400.0f));
		float Sb = 1.0f / (1.0f + Mathf.Pow (10, (Ra - Rb) / 400.0f));
		
		//VP的Ea,Eb
		float k = 0.0f;
		// k is the largest change in one result: 60 for the attacker and 40 for the defender.
		if (isOffense) {
			//这里的60,40特指进攻者的一次获胜<或者一次失败>时所能获得的最大VP数
			k = 60.0f;
		} else  {
			k = 40.0f;
		}
		// tempStar is the win or loss outcome: 1 for any stars, otherwise 0.
		int tempStar = 1;
		if (star > 0) {
			tempStar = 1;
		} else {
			tempStar = 0;
		}
		//VP的Na，Nb
		float score = 0.0f;
		
		if ( isOffense) {
			if ( star > 0) {
				// An attacker's gain is scaled by star/3. Example: Ra=Rb=1000 with 3 stars gives
				// 1000 + 60 × 0.5 × 1 = 1030, and 1 star gives 1010.
				score = Ra + k * (tempStar - Sa)*(star/3.0f);
			} else {
				// A starless attack loses k × Sa; at equal ratings 1000 drops to 970.
				score = Ra + k * (tempStar - Sa);
			}
		} else {
			// The defender's new score comes from Rb with the same star outcome; at equal ratings
			// and 0 stars it is 1000 + 40 × (0 − 0.5) = 980.
			score = Rb + k * (tempStar - Sb);
		}
		// The cast truncates toward zero, so fractional gains are dropped.
		return (int)score;

	}
	/// <summary>
	/// 计算NPC岛屿的收集产量
	/// </summary>
	/// <returns>The npc rob res.</returns>
	/// <param name="robGold">Rob gold.</param>
	/// <param name="robOil">Rob oil.</param>
	/// <param name="npcid">Npcid.</param>
	public static void getNpcRobRes (out int robGold, out int robOil, int npcid)
	{
		// The config gold and oil for this NPC are reduced by what this player has already taken
		// from it. An NPC with no config row yields 0 for both.
		DBRaidRes data = DBCFRaidRes.getbyID (npcid);
		int res = 0;
		int eid = 0;
		if (data != null) {
			res = data.GOLD;
			eid = data.OIL;
		}
		//2015-2月改 NPC还可以被抢夺，需要计算玩家对于对应金币的抢夺次数 参考IPC的罐子
		long hava = MapEx.getLong (GlVar.userInfor.npcsGoldRes, npcid);
		// Negative remainders are clamped to 0. Example: config 5000 with 1200 already taken
		// leaves 3800.
		int t = (int)(res - hava);
		res = t <= 0 ? 0 : t;
		robGold = res;
		// The eid variable carries the oil figure through the same subtract-and-clamp step.
		hava = MapEx.getLong (GlVar.userInfor.npcsOilRes, npcid);
		t = (int)(eid - hava);
		eid = t <= 0 ? 0 : t;
		robOil = eid;
	}

	/// <summary>
	/// 获取当前岛屿所有资源产量系数
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="island">Island.</param>
	/// <param name="targetIsland">Target island.</param>
	public static int robCoefficient (DBIsland island, DBIsland targetIsland)
	{
		// Maps the headquarters level difference to a percentage. An attacker three or more levels
		// lower gets 200; one four or more levels higher gets 5.
		int myLev = island.Headquarters.lev;
		int targetLev = targetIsland.Headquarters.lev;
		int diff = myLev - targetLev;

		if (diff <= -3)
			return 200; //res & honor *2
		if (diff == -2)
			return 150;
		if (diff == -1)
			return 110;
		if (diff == 00)
			return 100;
		if (diff == 01)
			return 90;
		if (diff == 02)
			return 50;
		if (diff == 03)
			return 25;
		return 05;
	}

	/// <summary>
	/// 获取玩家背包的金币、石油量
	/// 
	/// 该值本没有作为计算用，但由于要求在排行榜中，可以看到要抢劫的玩家背包内金币、石油一共多少
	/// </summary>
	/// <param name="island"></param>
	/// <param name="targetIsland"></param>
	/// <param name="robOffset"></param>
	/// <param name="robGold"></param>
	/// <param name="robOil"></param>
	public static void robMaxRes (DBIsland island, DBIsland targetIsland, out float robOffset, out int robGold, out int robOil)
	{
		// The target island is used only for the level coefficient; every building total comes
		// from SIsland.self's buildings.
		float tGold = 0f;
		float tOil = 0f;

		float yGold = 0f;
		float yOil = 0f;

		int hGold = 0;
		int hOil = 0;

		int cache = 0;

		// Stored amounts above these caps are cut to the cap before the 20% share is taken.
		const int stockGold = 198000;//限制存储资源数
		const int stockOil = 30000;

		// Converts the percentage into a multiplier; for example, 110 becomes 1.1.
		robOffset = robCoefficient (island, targetIsland) / 100.0f;

		SBuilding sb = null;
		for (int i = 0; i < SIsland.self.buildings.Count; i++) {
			sb = SIsland.self.buildings [i] as SBuilding;
		
			switch (sb.gid) {
			case DBConstDefine.GID_BUILDING_HEADQUARTES:
				// The headquarters' own storage counts in full and is added after scaling, so
				// robOffset does not change it.
				hGold = ((SBuildingHeadquarters)sb).storeGold;
				hOil = ((SBuildingHeadquarters)sb).storeOil;
				break;
			case DBConstDefine.GID_BUILDING_GOLD_STORE:
				// Example: a gold store holding 250,000 is capped to 198,000 and contributes
				// 39,600.
				cache = ((SBuildingResStore)sb).storedRes;
				cache = cache > stockGold ? stockGold : cache;
				tGold = tGold + cache * 0.20f;
				break;
			case DBConstDefine.GID_BUILDING_OIL_STORE:
				cache = ((SBuildingResStore)sb).storedRes;
				cache = cache > stockOil ? stockOil : cache;
				tOil = tOil + cache * 0.20f;
				break;
			case DBConstDefine.GID_BUILDING_RES_GOLD:
				// Mines contribute half of their uncollected production.
				cache = (int)((SBuildingRes)sb).featureData.resProc;
				yGold = yGold + cache * 0.5f;
				break;
			case DBConstDefine.GID_BUILDING_RES_OIL:
				cache = (int)((SBuildingRes)sb).featureData.resProc;
				yOil = yOil + cache * 0.5f;
				break;
			default:
			
				break;
			}
		}

		// Example: a 39,600 store share plus a 500 mine share, times 1.1, plus 1000 in the
		// headquarters gives 45,110.
		tGold = ((tGold + yGold) * robOffset + hGold);
		tOil = (tOil + yOil) * robOffset + hOil;

		robGold = (int)tGold;
		robOil = (int)tOil;
	}

	/// <summary>
	/// 分配资源数
	/// </summary>
	public static void DistributRes ()
	{
		// Fills gold and oil stores in building-list order, each up to its level's capacity.
		// Example: 15,000 gold across two 10,000 stores gives 10,000 and 5,000.
		SBuilding sb = null;
		long gold = SIsland.self.data.gold;
		long oil = SIsland.self.data.oil;
		DBBuilding builddat = null;
		for (int i = 0; i < SIsland.self.buildings.Count; i++) {
			sb = SIsland.self.buildings [i] as SBuilding;
			// Buildings that are upgrading at level 1 or lower take no resources.
			if (sb.isUpgrade && sb.lev <= 1) {
				continue;
			}
			if (sb is SBuildingResStore) {
				// Any amount beyond the total store capacity is not assigned to any building.
				builddat = DBCFBuilding.getbyGIDAndLev (sb.gid, sb.lev);
				if (sb.data.gid == DBConstDefine.GID_BUILDING_GOLD_STORE) {
					long t = gold < builddat.MaxStoredGold ? gold : builddat.MaxStoredGold;
					gold -= t;
					((SBuildingResStore)sb).storedRes = (int)t;
				} else if (sb.data.gid == DBConstDefine.GID_BUILDING_OIL_STORE) {
					long t = oil < builddat.MaxStoredOil ? oil : builddat.MaxStoredOil;
					oil -= t;
					((SBuildingResStore)sb).storedRes = (int)t;
				}
			}
		}				
	}

	/// <summary>
	/// 攻城战斗时，分配资源数
	/// </summary>
	/// <param name="allGold"></param>
	/// <param name="allOil"></param>
	public static void DistributResBattle (long allGold, long allOil)
	{
		// Splits a battle's gold and oil across the defender's buildings. The headquarters takes
		// up to 1000 of each first; the rest is shared among mines and stores by level.
		SBuilding sbData = null;
		long gold = allGold;
		long oil = allOil;
		Debug.Log ("all==" + allGold + "      " + allOil);
		long t = 0;
		DBBuilding builddat = null;
		int th = 0;
		int to = 0;
		int tc = 0;
		int tct = 0;
		// The first pass totals the levels of the eligible gold and oil buildings and counts them;
		// the second pass uses those totals.
		for (int i = 0; i < SIsland.self.buildings.Count; i++) {
			sbData = SIsland.self.buildings [i] as SBuilding;
			if (sbData.isUpgrade && sbData.lev <= 1) {
				continue;
			}
			switch (sbData.gid) {
			case DBConstDefine.GID_BUILDING_HEADQUARTES:
				// After the headquarters takes its part, allGold and allOil hold the remainder,
				// which the last building of each kind receives later.
				t = gold < 1000 ? gold : 1000;
				gold -= t;
				allGold = gold;
				((SBuildingHeadquarters)sbData).storeGold = (int)t;
			
				t = oil < 1000 ? oil : 1000;
				oil -= t;
				allOil = oil;
				((SBuildingHeadquarters)sbData).storeOil = (int)t;
				break;
			case DBConstDefine.GID_BUILDING_RES_GOLD:
			case DBConstDefine.GID_BUILDING_GOLD_STORE:
				th += sbData.lev;
				tc++;
				break;
			case DBConstDefine.GID_BUILDING_RES_OIL:
			case DBConstDefine.GID_BUILDING_OIL_STORE:
				to += sbData.lev;
				tct++;
				break;
			default:
				break;
			}
		}
		// With no gold mine or gold store, all remaining gold goes to the headquarters.
		if (th == 0) {
			SIsland.self.headquarters.storeGold += (int)gold;
		}
		if (to == 0) {
			SIsland.self.headquarters.storeOil += (int)oil;
		}
		// Nothing more is shared when both remainders are empty or when there are no mines or
		// stores at all.
		if ((gold <= 0 && oil <= 0) || (th == 0 && to == 0)) {
			return;
		}
		for (int i = 0; i < SIsland.self.buildings.Count; i++) {
			sbData = SIsland.self.buildings [i] as SBuilding;
			if (sbData.isUpgrade && sbData.lev <= 1) {
				continue;
			}
			builddat = DBCFBuilding.getbyGIDAndLev (sbData.gid, sbData.lev);
			// Shares use the fixed post-headquarters totals. Example: 10,000 gold with a level-3
			// store listed first and a level-2 mine last gives 6000, then the leftover 4000.
			if (sbData.data.gid == DBConstDefine.GID_BUILDING_GOLD_STORE && th > 0) {
				tc--;
				// Counting down the buildings makes the last one take whatever the earlier
				// truncated shares left, so the split adds up to the full amount.
				if (tc > 0) {
					t = (int)(gold * ((float)sbData.lev / (float)th));
					allGold -= t;
					((SBuildingResStore)sbData).storedRes = (int)t;
				} else {
					((SBuildingResStore)sbData).storedRes = (int)allGold;
					allGold = 0;
				}
			} else if (sbData.data.gid == DBConstDefine.GID_BUILDING_RES_GOLD && th > 0) {
				tc--;
				if (tc > 0) {
					t = (int)(gold * ((float)sbData.lev / (float)th));
					allGold -= t;
					((SBuildingRes)sbData).featureData.resProc = (int)t;
				} else {
					((SBuildingRes)sbData).featureData.resProc = (int)allGold;
				}
			} else if (sbData.data.gid == DBConstDefine.GID_BUILDING_RES_OIL && to > 0) {
				tct--;
				if (tct > 0) {
					t = (int)(oil * ((float)sbData.lev / (float)to));
					allOil -= t;
					((SBuildingRes)sbData).featureData.resProc = (int)t;
				} else {
					((SBuildingRes)sbData).featureData.resProc = (int)allOil;
				}
			} else if (sbData.data.gid == DBConstDefine.GID_BUILDING_OIL_STORE && to > 0) {
				tct--;
				if (tct > 0) {
					t = (int)(oil * ((float)sbData.lev / (float)to));
					allOil -= t;
					((SBuildingResStore)sbData).storedRes = (int)t;
				} else {
					((SBuildingResStore)sbData).storedRes = (int)allOil;
					allOil = 0;
				}
			}
		}				
	}

	/// <summary>
	/// 能否创建建筑，若还有建筑占有，返回false
	/// </summary>
	/// <returns><c>true</c> if this instance is can create building; otherwise, <c>false</c>.</returns>
	public static bool isCanCreateBuilding (int type = 0)
	{
		// Free builders are counted once, and every case needs at least one, so with none free the
		// result is always false.
		int freeBuilders = getFreeBuilders ();
		
		// Without a headquarters no building can be placed.
		if (SIsland.self.headquarters == null) {
			return false;
		}
		int lev = SIsland.self.headquarters.data.lev;
		int num;
		DBBuilding temp = null;
		int tgid = 0;
		// The headquarters row gives how many of each building its level allows; a missing row
		// means false.
		DBHeadquartersLevs headdat = DBCFHeadquartersLevs.getbyGIDAndLev (lev, lev);
		if (headdat != null) {
			// Returns true at the first grid GID that is still below its allowance, in
			// DBGIDS.buildingGrids order.
			for (int i = 0, l = DBGIDS.buildingGrids.Length; i < l; i++) {
				tgid = DBGIDS.buildingGrids [i];
				temp = DBCFBuilding.getbyGIDAndLev (tgid, 1);
				// A nonzero type restricts the check to buildings of that config Type, looked up
				// through each GID's level-1 row.
				if (type > 0 && type != temp.Type) {
					continue;
				}
				// The number of this GID already placed on the island.
				num = MapEx.getInt (SIsland.self.buildingsCount, tgid);
				switch (tgid) {
				// The headquarters case never returns true.
				case DBConstDefine.GID_BUILDING_HEADQUARTES:
					break;
				case DBConstDefine.GID_BUILDING_TECHNOLOGICAL_CENTRE:
					if (num < headdat.TechnologicalCentre && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_ARSENAL:
					if (num < headdat.Arsenal && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_RES_OIL:
					if (num < headdat.OilWell && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_RES_GOLD:
					if (num < headdat.GoldMine && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_LEAGUE:
					if (num < headdat.Alliance && freeBuilders > 0) {
						return true;
					}
					break;
				
				case DBConstDefine.GID_BUILDING_WALL:
					if (num < headdat.Wall && freeBuilders > 0) {
						return true;
					}
					break;
				
				case DBConstDefine.GID_BUILDING_GOLD_STORE:
					if (num < headdat.GoldStorage && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_OIL_STORE:
					if (num < headdat.OilStorage && freeBuilders > 0) {
						return true;
					}
					break;
					
				case DBConstDefine.GID_BUILDING_DEFENSE_BUOY:   
					if (num < headdat.Turret && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_DEFENSE_SPIT_FIRE_TOWER:
					if (num < headdat.SpitfireTower && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_DEFENSE_HEAVY_GUN: 
					if (num < headdat.HeavyGun && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_DEFENSE_MORTAR: 
					if (num < headdat.Mortar && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_DEFENSE_CANNON:
					if (num < headdat.Cannon && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_DEFENSE_THUNDERBOLT: 
					if (num < headdat.Thunderbolt && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_DEFENSE_DESTROYER_ROCKET:
					if (num < headdat.DestroyerRocket && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_MINE:
					if (num < headdat.Landmine && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_AIR_BOMB:
					if (num < headdat.AirBomb && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_GROUND_MINE:
					if (num < headdat.Mine && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_FROZEN_MINE: 
					if (num < headdat.FrozenMine && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_ICE_STORM:
					if (num < headdat.IceStorm && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_MONSTER:
					if (num < headdat.Monster && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_TRAP_SWIRL:
					if (num < headdat.Swirl && freeBuilders > 0) {
						return true;
					}
					break;
	      
				// The six obstruct GIDs map to the Flag1–Flag5 and Sculpture allowances.
				case DBConstDefine.GID_BUILDING_OBSTRUCT_1:
					if (num < headdat.Flag1 && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_OBSTRUCT_2:
					if (num < headdat.Flag2 && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_OBSTRUCT_3:
					if (num < headdat.Flag3 && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_OBSTRUCT_4:
					if (num < headdat.Flag4 && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_OBSTRUCT_5:
					if (num < headdat.Flag5 && freeBuilders > 0) {
						return true;
					}
					break;
				case DBConstDefine.GID_BUILDING_OBSTRUCT_6:
					if (num < headdat.Sculpture && freeBuilders > 0) {
						return true;
					}
					break;
				default:
					break;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 获取当前可用建筑工的数量
	/// </summary>
	/// <returns>The free upbuilders.</returns>
	public static int getFreeBuilders ()
	{
		// Every upgrading entry in the buildings, defenses, traps and obstructs lists takes up one
		// builder.
		int less = 0;
		int num = SIsland.self.buildings.Count;
		SBuilding temp = null;
		for (int i = 0; i < num; i++) {
			temp = SIsland.self.buildings [i] as SBuilding;
			if (temp.isUpgrade) {
				less++;
			}
		}
		num = SIsland.self.defenses.Count;
		for (int i = 0; i < num; i++) {
			temp = SIsland.self.defenses [i] as SBuilding;
			if (temp.isUpgrade) {
				less++;
			}
		}
		num = SIsland.self.traps.Count;
		for (int i = 0; i < num; i++) {
			temp = SIsland.self.traps [i] as SBuilding;
			if (temp.isUpgrade) {
				less++;
			}
		}
		num = SIsland.self.obstructs.Count;
		for (int i = 0; i < num; i++) {
			temp = SIsland.self.obstructs [i] as SBuilding;
			if (temp.isUpgrade) {
				less++;
			}
		}
		// Example: 5 slots with two upgrading buildings and one upgrading trap leaves 2. The
		// result goes negative if more entries are upgrading than there are slots.
		return GlVar.userInfor.maxOrderNum - less;
	}

	/// <summary>
	/// 推送中的公告滚动
	/// </summary>
	/// <param name="list"></param>
	public static void addChat(ArrayList list) {
		
		// Stores every pushed message through addChat(DBChatMsg), and queues only the last few as
		// billboard text.
		DBChatMsg data = null;
		NChat nb = null;
		string str = string.Empty;
		for(int i = 0, j = list.Count;i<j;i++) {
			data = new DBChatMsg();
			nb = (NChat)list[i];
			data.msg = nb.content;
			data.type = nb.type;
			data.uname1 = nb.fromPName;
			data.uname2 = nb.toPName;
			// Each message goes through the capped per-channel lists, so a long push keeps at most
			// the 30 newest per channel.
			addChat(data);
			
			// i > j − 5 selects the last four items; for example, with 10 messages indices 6–9 are
			// queued.
			if (i > j - 5) {
				str = PStr.begin().a(data.type == DBConstDefine.CHAT_TYPE_PRIVATE ? "->" : ": ")
					.a(data.type == DBConstDefine.CHAT_TYPE_PRIVATE ? data.uname2 : string.Empty).end();
				// Builds the sender name inside the [00ff00] and [-] color tags, followed by the
				// message. Private messages show "sender->receiver", all others "sender: ".
				str = PStr.begin().a("[00ff00]").a(data.uname1).a(str).a("[-]").a(data.msg).end();
				GlVar.billboards.Enqueue(str);
			}
			
		}
	
	}

	public static void addChat (DBChatMsg msg)
	{
		if (msg == null) {
			return;
		}
		// Private and union messages have their own lists; every other type goes to the public
		// list.
		switch (msg.type) {
		case DBConstDefine.CHAT_TYPE_PRIVATE:
			// Each list is a 30-item window: the oldest entry is removed before a new one is
			// added.
			if (GlVar.chatPrivate.Count >= 30) {
				GlVar.chatPrivate.RemoveAt (0);
			}
			GlVar.chatPrivate.Add (msg);
			break;
		case DBConstDefine.CHAT_TYPE_UNION:
			if (GlVar.chatUnion.Count >= 30) {
				GlVar.chatUnion.RemoveAt (0);
			}
			GlVar.chatUnion.Add (msg);
			break;
		default:
			if (GlVar.chatPublic.Count >= 30) {
				GlVar.chatPublic.RemoveAt (0);
			}
			GlVar.chatPublic.Add (msg);
			break;
		}
	}

	/// <summary>
	/// 获取武将的名字
	/// </summary>
	/// <returns>The hero name.</returns>
	/// <param name="source">Source.</param>
	public static string getHeroName (int gid)
	{
		// Hero names come from the level-1 war-unit row; a gid without one gives an empty string.
		DBWarUnit source = DBCFWarUnit.getbyGIDAndLev (gid, 1);
		if (source != null) {
			return Utl.getLocString (source.NameKey);
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取技能的名字
	/// </summary>
	/// <returns>The skill name.</returns>
	/// <param name="skillGid">Skill gid.</param>
	public static string getSkillName (int gid)
	{
		// Uses the level-1 magic row's NameKey; a missing row gives an empty string.
		DBMagic data = DBCFMagic.getbyGIDAndLev (gid, 1);
		if (null != data) {
			return Utl.getLocString (data.NameKey);
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取技能的等级
	/// </summary>
	/// <returns>The skill lev.</returns>
	/// <param name="skillGid">Skill gid.</param>
	/// <param name="headLev">Head lev.</param>
	public static int getSkillLev (int skillGid, int headLev)
	{
		DBMagic tdbmagic = null;
		int ret = 0;
		DBCFMagicData.init ();
		int num = DBCFMagicData.datas.Count;
		// Scans the magic config from the end, so the last row in config order with this GID and a
		// HeadLevel at or below headLev decides the level.
		for (int i = num - 1; i >= 0; i--) {
			tdbmagic = DBCFMagicData.datas [i] as DBMagic;
			if (tdbmagic.GID == skillGid && tdbmagic.HeadLevel <= headLev) {
				return tdbmagic.Lev;
			}
		}
		// ret is never changed, so when no row matches the method returns 1.
		return ret <= 0 ? 1 : ret;
	}

	/// <summary>
	/// 经验值来升级
	/// </summary>
	/// <returns>The J yto lev.</returns>
	/// <param name="jy">Jy.</param>
	/// <param name="left">Left.</param>
	/// <param name="lvl">Lvl.</param>
	public static int getJYtoLev (int jy, out int left, int lvl = 0)
	{
		// Spends experience level by level: reaching level n+1 costs getJYbyLev(n+1) = 50n.
		int diff = getJYbyLev (lvl + 1);
		if (diff > jy) {
			left = jy;
			// Example: 170 goes to level 1 for 0, to 2 for 50 and to 3 for 100, then stops with 20
			// left because level 4 needs 150.
			return lvl <= 0 ? 1 : lvl;
		}
		// Recursion depth grows with the number of levels reached.
		lvl++;
		jy -= diff;
		return getJYtoLev (jy, out  left, lvl);
	}

	/// <summary>
	/// 通过等级获取等级升级所需要的EXP
	/// </summary>
	/// <param name="lev"></param>
	/// <returns></returns>
	public static int getJYbyLev (int lev)
	{
		// Level 1 costs 0 and each later level costs 50 more: level 2 costs 50, level 3 costs 100.
		return lev * 50 - 50;
	}

	/// <summary>
	/// 获取任务列表
	/// </summary>
	/// <returns>The tasks.</returns>
	public static ArrayList getTasks ()
	{
		// Builds one DBAcheveData per task config entry, marking what is finished or claimable
		// from taskDaily and the DBPrefsTask counters.
		ArrayList ret = new ArrayList ();
		ArrayList ts = DBCFAchevement.getAllTasks ();
		DBAchevement ach = null;
		// isRed becomes false once any tracked task before the daily entry is not yet reached; the
		// daily reward depends on that.
		bool isRed = true;
		int fin = 0;
		for (int i = 0; i < ts.Count; i++) {
			ach = (DBAchevement)ts [i];
			
			NAchievement nacd = new NAchievement ();
			DBAcheveData acd = new DBAcheveData ();
			
			nacd.gid = ach.GID;
			nacd.isDraw = false;
			nacd.localId = ach.id;
			
			acd.content = nacd;
			
			// Tasks marked in taskDaily by their id string count as finished and already claimed.
			if (MapEx.getBool (GlVar.userInfor.taskDaily, ach.id.ToString ())) {
				acd.canAcceptPrize = false;
				acd.isFinished = true;
				fin++;
			} else {
				acd.isFinished = false;
				// Tracked tasks become claimable once their counter reaches TaskFinshValues, and
				// each one reached adds to fin.
				if (ach.GID == DBConstDefine.EVT_TASK_DEFENSE_GID_SHIP) {
					acd.currValue = DBPrefsTask.getShipNum (ach.ShipGid);
					if (acd.currValue >= ach.TaskFinshValues) {
						acd.canAcceptPrize = true;
						fin++;
					} else {
						acd.canAcceptPrize = false;
						isRed = false;
					}
				} else if (ach.GID == DBConstDefine.EVT_TASK_GID_ROB_ISLANDS) {
					acd.currValue = DBPrefsTask.getRobShipTimes ();
					if (acd.currValue >= ach.TaskFinshValues) {
						acd.canAcceptPrize = true;
						fin++;
					} else {
						acd.canAcceptPrize = false;
						isRed = false;
					}
				} else if (ach.GID == DBConstDefine.EVT_TASK_GID_ROB_OTHERS) {
					acd.currValue = DBPrefsTask.getRobPlayerTimes ();
					if (acd.currValue >= ach.TaskFinshValues) {
						acd.canAcceptPrize = true;
						fin++;
					} else {
						acd.canAcceptPrize = false;
						isRed = false;
					}
				} else if (ach.GID == DBConstDefine.EVT_TASK_GID_PET) {
					acd.currValue = DBPrefsTask.getStrengthenPetTimes ();
					if (acd.currValue >= ach.TaskFinshValues) {
						acd.canAcceptPrize = true;
						fin++;
					} else {
						acd.canAcceptPrize = false;
						isRed = false;
					}
				} else if (ach.GID == DBConstDefine.EVT_TASK_GID_DAILY && isRed) {
					acd.currValue = fin;
					acd.canAcceptPrize = true;
				} else {
					acd.canAcceptPrize = false;
				}
			}
			ret.Add (acd);
		}
		return ret;
	}

	/// <summary>
	/// 是否有可领取的任务
	/// </summary>
	/// <returns><c>true</c> if this instance had can accept prize task; otherwise, <c>false</c>.</returns>
	public static bool hadCanAcceptPrizeTask ()
	{
		// Rebuilds the whole task list on every call, and stops at the first claimable entry.
		ArrayList ts = getTasks ();
		int num = ts.Count;
		DBAcheveData ach = null;
		for (int i = 0; i < num; i++) {
			ach = (DBAcheveData)ts [i];
			if (ach.canAcceptPrize) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 获取成就列表
	/// </summary>
	/// <returns>The achievements.</returns>
	public static ArrayList getAchievements ()
	{
		// Builds the visible type-1 achievement list, evaluating each entry's condition against
		// current island and user data.
		ArrayList ret = new ArrayList ();
		int num = GlVar.achievements.Count;
		NAchievement now = null;
		DBAchevement ac = null;
		
		for (int i = 0; i < num; i++) {
			now = (NAchievement)GlVar.achievements [i];
			// A claimed entry is replaced by the next one in its chain, carrying over the progress
			// value. If the chain has no next entry, the claimed entry is dropped.
			if (now.isDraw) {
				ac = DBCFAchevement.getNext (now.gid, now.localId);
				if (ac != null) {
					if (ac.Type != 1) {
						continue;
					}
					NAchievement nachi = new NAchievement ();
					nachi.gid = ac.GID;
					nachi.isDraw = false;
					nachi.localId = ac.id;
					nachi.val = now.val;
					// Only the local variable is replaced; GlVar.achievements still holds the
					// claimed entry.
					now = nachi;
				}
			} else {
				// An unclaimed entry is looked up by its localId, and its gid is set on the stored
				// object itself.
				ac = DBCFAchevement.getbyID (now.localId);
				if (ac != null) {
					if (ac.Type != 1) {
						continue;
					}
					now.gid = ac.GID;
				}
			}
			// Claimed entries with no successor, and entries with no config row, are left out.
			if (!now.isDraw && ac != null) {
				DBAcheveData nacd = new DBAcheveData ();
				int t = 0;
				nacd.content = now;
				switch (ac.GID) {
				
				case DBConstDefine.EVT_ACH_GID_BUILDING:				//1
				case DBConstDefine.EVT_ACH_GID_BUILDING_UPGRADE:		//3
				case DBConstDefine.EVT_ACH_GID_USE_MAGIC:				//7
					t = SIsland.self.getBuildingMaxLevByGid (ac.BuildingGID);
					if (ac.BuildingLevel <= t) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_GAIN_STAR:		//star 2
					// Stars are summed over every NPC in npcsStars, with each value parsed from
					// its string form.
					int star = 0;
					foreach (DictionaryEntry da in GlVar.userInfor.npcsStars) {
						star += NumEx.stringToInt (da.Value.ToString ());
					}
					if (star >= ac.Star) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_GET_GOLD:			//4
					if (now.val >= ac.Gold) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				// GID 5 is checked against the Wood threshold.
				case 5:		//wood 5
					if (now.val >= ac.Wood) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_GET_OIL:		//6
					if (now.val >= ac.Oil) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_GET_CUP:		//8
					if (now.val >= ac.Cup) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_ATTACK_BUILDING_NUM:      //9
					if (now.val >= ac.DBuildingNum) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_SUCC_ATTACK_TIMES: //10
					if (now.val >= ac.AttackWinNum) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_SUCC_DEFENSE_TIMES:	//11
					if (now.val >= ac.DefenseWinNum) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_NONBUILDING_NUM:		//12
					if (now.val >= ac.DBuildingNum) {
						nacd.canAcceptPrize = true;
					} else {
						nacd.canAcceptPrize = false;
					}
					break;
				case DBConstDefine.EVT_ACH_GID_LEARN_SKILL:				//13
					nacd.canAcceptPrize = true;
					break;
				case DBConstDefine.EVT_ACH_GID_CIRCLE_FRIEND:			//14
					nacd.canAcceptPrize = true;
					break;
				}
				// Claimable entries are inserted at the front, so they come first, in reverse
				// order among themselves.
				if (nacd.canAcceptPrize) {
					ret.Insert (0, nacd);
				} else {
					ret.Add (nacd);
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// 是否有可领取的成就
	/// </summary>
	/// <returns><c>true</c> if this instance had reward achievement; otherwise, <c>false</c>.</returns>
	public static bool hadRewardAchievement ()
	{
		// Rebuilds the achievement list on each call and stops at the first claimable entry.
		ArrayList achs = getAchievements ();
		int num = achs.Count;
		DBAcheveData tdb = null;
		for (int i = 0; i < num; i++) {
			tdb = (DBAcheveData)achs [i];
			if (tdb.canAcceptPrize) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 是否能够购买神技
	/// 武将的技能点生命的达到阈值后并神技未购买，则返回true
	/// </summary>
	/// <returns><c>true</c> if this instance is can buy skill; otherwise, <c>false</c>.</returns>
	public static bool isCanBuySkill ()
	{
		//判断是否能购买技能
		int lev = SIsland.self.headquarters.data.lev;
		// The same headquarters row lookup, with level as both GID and level, as in
		// isCanCreateBuilding.
		DBHeadquartersLevs lhead = DBCFHeadquartersLevs.getbyGIDAndLev (lev, lev);
		if (lhead == null) {
			return false;
		}
		// Skill counts are stored as Utl.int2Bio bytes keyed by skill id. The method returns true
		// as soon as one skill is below the headquarters allowance.
		int buys = Utl.bio2Int (MapEx.getBytes (GlVar.islandInfor.skills, 3000));	//空袭
		if (lhead.AirRaidMagic > buys) {
			return true;
		}
		buys = Utl.bio2Int (MapEx.getBytes (GlVar.islandInfor.skills, 3001));	//治疗
		if (lhead.CureMagic > buys) {
			return true;
		}
		buys = Utl.bio2Int (MapEx.getBytes (GlVar.islandInfor.skills, 3002));	//狂暴
		if (lhead.WildMagic > buys) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 是否有未读的邮箱
	/// </summary>
	/// <returns><c>true</c> if this instance had unread mail; otherwise, <c>false</c>.</returns>
	public static bool haveUnreadMail ()
	{
		// Stops at the first unread mail.
		int num = GlVar.mails.Count;
		NMail nm = null;
		for (int i = 0; i < num; i++) {
			nm = (NMail)GlVar.mails [i];
			if (!nm.isRead) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 根据活动奖励领取资源
	/// </summary>
	/// <param name="activity">Activity.</param>
	public static void awardsActivity (DBActivity activity)
	{
		// Applies each positive reward field to the global island or user data. A null activity
		// changes nothing.
		if (activity != null) {
			if (activity.GoldAward > 0) {
				GlVar.islandInfor.gold += activity.GoldAward;
			}
			if (activity.OilAward > 0) {
				GlVar.islandInfor.oil += activity.OilAward;
			}
			if (activity.GemAward > 0) {
				GlVar.userInfor.crystal += activity.GemAward;
			}
			// The ship reward is credited to the first arsenal found in building order; without an
			// arsenal, bid keeps the default of a new DBIslandUnit.
			if (activity.ShipNumAward > 0) {
				DBIslandUnit band = new DBIslandUnit ();
				int count = SIsland.self.buildings.Count;
				SBuilding tsbuild = null;
				for(int i = 0;i<count;i++) {
					tsbuild = (SBuilding)SIsland.self.buildings[i];
					if(tsbuild.data.gid == DBConstDefine.GID_BUILDING_ARSENAL) {
						band.bid = tsbuild.data.bid;
						break;
					}
				}
				band.gid = activity.ShipIDAward;
				band.num = activity.ShipNumAward;
				// The unit level follows the offense tech level, so it matches what shipTechLev
				// gives the player's own ships.
				band.lev = shipTechLev (band.gid, true);
				// The entry goes only into GlVar.islandInfor.ships;
				// refreshIslandInfor(DBIslandUnit) is the path that also updates SIsland.self and
				// DBPrefsTask.
				GlVar.islandInfor.ships.Add (band);
			}
			if (activity.BuilderAward > 0) {
				GlVar.userInfor.maxOrderNum += activity.BuilderAward;
			}
			if (activity.Skill1Award > 0) {
				// The stored byte count is decoded, the reward is added, and the sum is encoded
				// again under the same key.
				int buys = Utl.bio2Int (MapEx.getBytes (GlVar.islandInfor.skills, 3000));
				GlVar.islandInfor.skills [3000] = Utl.int2Bio (buys + activity.Skill1Award);
			}
			if (activity.Skill2Award > 0) {
				int buys = Utl.bio2Int (MapEx.getBytes (GlVar.islandInfor.skills, 3001));
				GlVar.islandInfor.skills [3001] = Utl.int2Bio (buys + activity.Skill2Award);
			}
			if (activity.Skill3Award > 0) {
				int buys = Utl.bio2Int (MapEx.getBytes (GlVar.islandInfor.skills, 3002));
				GlVar.islandInfor.skills [3002] = Utl.int2Bio (buys + activity.Skill3Award);
			}
		}
	}

	/// <summary>
	/// 获取总的战队荣誉值
	/// 
	/// 原条件：进攻方的战队总荣誉值计算方式：按照诺曼底战队成员的荣誉值从大到小的排序，前三名的荣誉值80%，第四名至第八名荣誉值*70%，第9-15名*60%以计入总荣誉值；其他人的荣誉值按20%计入总荣誉值。
	/// 防守方计算方式：防守方战队荣誉值算法是在防守方的荣誉值 × ＝统计在内的防守次数/防守方的防守总次数/得分基数 （得分基数默认为3） 
	/// 
	/// 取消条件：战队总荣誉值，0.23.0 开始排除计算在内，仅保留构建战队的条件限制
	/// </summary>
	/// <returns>The alliance renown.</returns>
	public static int getAllianceRenown (ArrayList origin)
	{
		// An empty or null list gives 0.
		int renown = 0;
		if (origin == null || origin.Count <= 0) {
			return renown;
		}
		// The caller's list is sorted in place, so its order changes. Every item must be a boxed
		// int for the cast below.
		origin.Sort (new IntListSort (true));
		int num = origin.Count;
		double half = 0;
		for (int i = 0; i < num; i++) {
			int t = (int)origin [i];
			// The weight depends on rank: positions 0–2 count 80%, 3–7 count 70%, 8–14 count 60%,
			// and the rest 20%. Example: five values of 100 give 3 × 80 + 2 × 70 = 380.
			if (i < 3) {
				half += t * 0.8;
			} else if (i < 8) {
				half += t * 0.7;
			} else if (i < 15) {
				half += t * 0.6;
			} else {
				half += t * 0.2;
			}
		}
		// The weighted sum is truncated to int.
		renown = (int)half;
		return renown;
	}
}
