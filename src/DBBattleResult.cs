/*
 * Holds the outcome of one battle: stars, loot, piece reward and destroyed buildings, with the
 * numbers kept through NumEx. Cup gains and losses are not stored; they are computed on each read
 * from the current FBattle, Cfg.self.isNetwork and the players' swz values in GlVar.
 */
using ServiceClientBuilder;
using System.Collections;

public class DBBattleResult {
	int _fid;
	public int fid {
		get{
			return NumEx.bio2Int(_fid);
		}
		set{
			_fid = NumEx.int2Bio(value);
		}
	}
	public NBuildBlast _blastBuildings = new NBuildBlast();
	/// <summary>
	/// _blastBuildings is a public field that can be replaced or set to null, so this getter and
	/// addBlastBuildings rebuild the object and both lists before use.
	/// </summary>
	public NBuildBlast blastBuildings {
		get {
			if (_blastBuildings == null) {
				_blastBuildings = new NBuildBlast ();
			}
			if(_blastBuildings.bcids == null){
				_blastBuildings.bcids = new ArrayList();
			}
			if(_blastBuildings.bgids == null){
				_blastBuildings.bgids = new ArrayList();
			}
			return _blastBuildings;
		}
	}
	int _stars;
	public int stars {
		get {
			return NumEx.bio2Int (_stars);
		}
		set {
			_stars = NumEx.int2Bio (value);
		}
	}
	int _pieceGid;// 碎片
	public int pieceGid {
		get {
			return NumEx.bio2Int (_pieceGid);
		}
		set {
			_pieceGid = NumEx.int2Bio (value);
		}
	}
	int _pieceNum;
	public int pieceNum {
		get {
			return NumEx.bio2Int(_pieceNum);
		}
		set {
			_pieceNum = NumEx.int2Bio(value);
		}
	}
	long _gold;// 能量资源
	public long gold {
		get {
			return NumEx.bio2Long(_gold);
		}
		set {
			_gold = NumEx.Long2Bio(value);
		}
	}
	long _oil;
	public long oil {
		get {
			return NumEx.bio2Long(_oil);
		}
		set {
			_oil = NumEx.Long2Bio(value);
		}
	}
	long _totalRobGold;
	public long totalRobGold {
		get {
			return NumEx.bio2Long(_totalRobGold);
		}
		set {
			_totalRobGold = NumEx.Long2Bio(value);
		}
	}
	long _totalRobOil;
	public long totalRobOil {
		get {
			return NumEx.bio2Long(_totalRobOil);
		}
		set {
			_totalRobOil = NumEx.Long2Bio(value);
		}
	}
	public DBBattleResult() {
		fid = 0;
		stars = 0;
		pieceGid = 0;
		pieceNum = 0;
		gold = 0;
		oil = 0;
		totalRobGold = 0;
		totalRobOil = 0;
	}

	/// <summary>
	/// 获取或赢得的杯数
	/// </summary>
	public int attackRenown{
		// Online, cups is DBUtl.getCups for both players minus the player's own swz, and any
		// result with stars above zero is raised to at least 1. For example, if swz is 1000 and
		// getCups returns 1000, cups is 0 and 1 is returned. Offline, the player's own swz stands
		// in for the target's.
		get{
			if (FBattle.self.type == FBattle.Type.pve) {
				return 0;
			}

			if (Cfg.self.isNetwork) {
				int cups = DBUtl.getCups (GlVar.userInfor.swz, GlVar.targetUser.swz, stars, true) - GlVar.userInfor.swz;
				if (stars > 0) {
					return (cups <= 0) ? 1 : cups;
				} else {
					return cups;
				}
			} else {
				int cups = DBUtl.getCups (GlVar.userInfor.swz, GlVar.userInfor.swz, stars, true) - GlVar.userInfor.swz;
				return cups;
			}
		}
	}

	/// <summary>
	/// 我或输掉的杯数
	/// </summary>
	public int defenseRenown{
		// The star argument is 0 when stars is above zero and 1 otherwise. The result is offset by
		// the target's swz online, or by the player's own swz offline.
		get{
			if (FBattle.self.type == FBattle.Type.pve) {
				return 0;
			}

			int renown = 0;
			if (Cfg.self.isNetwork) {
				renown = DBUtl.getCups (GlVar.userInfor.swz, GlVar.targetUser.swz, (stars > 0)?0:1, false);
				renown -= GlVar.targetUser.swz;
			} else {
				renown = DBUtl.getCups (GlVar.userInfor.swz, GlVar.userInfor.swz, (stars > 0)?0:1, false);
				renown -= GlVar.userInfor.swz;
			}
			return renown;
		}
	}

	/// <summary>
	/// 添加爆掉的建筑物
	/// </summary>
	/// <param name="b">B.</param>
	public void addBlastBuildings(SBuilding b){
		if (_blastBuildings == null) {
			_blastBuildings = new NBuildBlast ();
		}
		if(_blastBuildings.bcids == null){
			_blastBuildings.bcids = new ArrayList();
		}
		if(_blastBuildings.bgids == null){
			_blastBuildings.bgids = new ArrayList();
		}
		// bcids and bgids grow together, so index i in both lists refers to the same destroyed
		// building.
		_blastBuildings.bcids.Add (b.data.bid);
		_blastBuildings.bgids.Add (b.data.gid);
	}
}
