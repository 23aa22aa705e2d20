/*
 * One row of the achievement and daily-task table. Every column is an int kept only as a byte
 * array: setters store Utl.int2Bio(value) and getters return Utl.bio2Int of it, so each read
 * decodes again. ToMap turns the row into a Hashtable keyed by property name, and parse rebuilds a
 * row from such a map. DBCFAchevementData hands parse to DBUtl.readCfg to build the table.
 */
using System.Collections;

/// <summary>
/// 成就与每日任务配置(Type 1 = 成就, 2 = 每日任务)
/// </summary>
public class DBAchevement {

		/// <summary>
		/// Null until id is set, so reading id on a fresh object hands null to Utl.bio2Int.
		/// </summary>
		byte[] _id;
		public int id {
				get {
						return Utl.bio2Int (_id);
				}
				set {
						_id = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// Rows that share a GID form one chain, which DBCFAchevement.getNext walks in table order.
		/// </summary>
		byte[] _GID;
		public int GID {
				get {
						return Utl.bio2Int (_GID);
				}
				set {
						_GID = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// DBCFAchevement.getAllTasks keeps only the rows where this decodes to 2.
		/// </summary>
		byte[] _Type;
		public int Type {
				get {
						return Utl.bio2Int (_Type);
				}
				set {
						_Type = Utl.int2Bio (value);
				}
		}

		byte[] _ShipGid;
		public int ShipGid {
				get {
						return Utl.bio2Int (_ShipGid);
				}
				set {
						_ShipGid = Utl.int2Bio (value);
				}
		}

		byte[] _TaskFinshValues;
		public int TaskFinshValues {
				get {
						return Utl.bio2Int (_TaskFinshValues);
				}
				set {
						_TaskFinshValues = Utl.int2Bio (value);
				}
		}

		byte[] _BuildingGID;
		public int BuildingGID {
				get {
						return Utl.bio2Int (_BuildingGID);
				}
				set {
						_BuildingGID = Utl.int2Bio (value);
				}
		}

		byte[] _BuildingLevel;
		public int BuildingLevel {
				get {
						return Utl.bio2Int (_BuildingLevel);
				}
				set {
						_BuildingLevel = Utl.int2Bio (value);
				}
		}

		byte[] _Star;
		public int Star {
				get {
						return Utl.bio2Int (_Star);
				}
				set {
						_Star = Utl.int2Bio (value);
				}
		}

		byte[] _Gold;
		public int Gold {
				get {
						return Utl.bio2Int (_Gold);
				}
				set {
						_Gold = Utl.int2Bio (value);
				}
		}

		byte[] _Wood;
		public int Wood {
				get {
						return Utl.bio2Int (_Wood);
				}
				set {
						_Wood = Utl.int2Bio (value);
				}
		}

		byte[] _Oil;
		public int Oil {
				get {
						return Utl.bio2Int (_Oil);
				}
				set {
						_Oil = Utl.int2Bio (value);
				}
		}

		byte[] _Cup;
		public int Cup {
				get {
						return Utl.bio2Int (_Cup);
				}
				set {
						_Cup = Utl.int2Bio (value);
				}
		}

		byte[] _DBuildingNum;
		public int DBuildingNum {
				get {
						return Utl.bio2Int (_DBuildingNum);
				}
				set {
						_DBuildingNum = Utl.int2Bio (value);
				}
		}

		byte[] _AttackWinNum;
		public int AttackWinNum {
				get {
						return Utl.bio2Int (_AttackWinNum);
				}
				set {
						_AttackWinNum = Utl.int2Bio (value);
				}
		}

		byte[] _DefenseWinNum;
		public int DefenseWinNum {
				get {
						return Utl.bio2Int (_DefenseWinNum);
				}
				set {
						_DefenseWinNum = Utl.int2Bio (value);
				}
		}

		// ===========================================

		public Hashtable ToMap ()
		{
				// Each value goes in as a boxed int, so B2OutputStream writes an INT tag for it
				// and parse can unbox it again.
				Hashtable map = new Hashtable ();
				map ["id"] = this.id;
				map ["GID"] = this.GID;
				map ["Type"] = this.Type;
				map ["ShipGid"] = this.ShipGid;
				map ["TaskFinshValues"] = this.TaskFinshValues;
				map ["BuildingGID"] = this.BuildingGID;
				map ["BuildingLevel"] = this.BuildingLevel;
				map ["Star"] = this.Star;
				map ["Gold"] = this.Gold;
				map ["Wood"] = this.Wood;
				map ["Oil"] = this.Oil;
				map ["Cup"] = this.Cup;
				map ["DBuildingNum"] = this.DBuildingNum;
				map ["AttackWinNum"] = this.AttackWinNum;
				map ["DefenseWinNum"] = this.DefenseWinNum;
				return map;
		}

		/// <summary>
		/// Each (int) cast unboxes. A missing key yields null and throws NullReferenceException,
		/// and a value of another type such as Int64 throws InvalidCastException; in both cases no
		/// row is returned.
		/// </summary>
		public static DBAchevement parse (Hashtable map)
		{
				// A null map gives null rather than an exception.
				if (map == null)
						return null;
				
				DBAchevement obj = new DBAchevement ();
				// Example: a B2 INT read back as Int32 5 gives id 5, but the same number written
				// as a LONG comes back as Int64 and fails this cast.
				obj.id = (int)map ["id"];
				obj.GID = (int)map ["GID"];
				obj.Type = (int)map ["Type"];
				obj.ShipGid = (int)map ["ShipGid"];
				obj.TaskFinshValues = (int)map ["TaskFinshValues"];
				obj.BuildingGID = (int)map ["BuildingGID"];
				obj.BuildingLevel = (int)map ["BuildingLevel"];
				obj.Star = (int)map ["Star"];
				obj.Gold = (int)map ["Gold"];
				obj.Wood = (int)map ["Wood"];
				obj.Oil = (int)map ["Oil"];
				obj.Cup = (int)map ["Cup"];
				obj.DBuildingNum = (int)map ["DBuildingNum"];
				obj.AttackWinNum = (int)map ["AttackWinNum"];
				obj.DefenseWinNum = (int)map ["DefenseWinNum"];
				return obj;
		}
}
