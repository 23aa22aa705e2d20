/*
 * One row of the building table, one per GID and level. The int columns are kept as Utl.int2Bio
 * byte arrays and decoded on each read, while NameKey and Icon are plain strings. ToMap and parse
 * convert a row to and from a Hashtable keyed by property name.
 */
using System.Collections;

/// <summary>
/// 建筑配置(每个gid每个等级一行)
/// </summary>
public class DBBuilding {

		/// <summary>
		/// DBCFBuilding.getbyGIDAndLev checks GID first and reads Lev only when GID matches.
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

		byte[] _Lev;
		public int Lev {
				get {
						return Utl.bio2Int (_Lev);
				}
				set {
						_Lev = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// Compared with the DBConstDefine TYPE_BUILDING_* values 1, 4 and 5, which are not the
		/// gids that share those numbers.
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

		public string NameKey;
		public string Icon;

		byte[] _ArsenalLev;
		public int ArsenalLev {
				get {
						return Utl.bio2Int (_ArsenalLev);
				}
				set {
						_ArsenalLev = Utl.int2Bio (value);
				}
		}

		byte[] _MaxStoredGold;
		public int MaxStoredGold {
				get {
						return Utl.bio2Int (_MaxStoredGold);
				}
				set {
						_MaxStoredGold = Utl.int2Bio (value);
				}
		}

		byte[] _MaxStoredOil;
		public int MaxStoredOil {
				get {
						return Utl.bio2Int (_MaxStoredOil);
				}
				set {
						_MaxStoredOil = Utl.int2Bio (value);
				}
		}

		// ===========================================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["GID"] = this.GID;
				map ["Lev"] = this.Lev;
				map ["Type"] = this.Type;
				map ["NameKey"] = this.NameKey;
				map ["Icon"] = this.Icon;
				map ["ArsenalLev"] = this.ArsenalLev;
				map ["MaxStoredGold"] = this.MaxStoredGold;
				map ["MaxStoredOil"] = this.MaxStoredOil;
				return map;
		}

		public static DBBuilding parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBBuilding obj = new DBBuilding ();
				obj.GID = (int)map ["GID"];
				obj.Lev = (int)map ["Lev"];
				obj.Type = (int)map ["Type"];
				// NameKey and Icon stay null when absent, whereas the int casts around them throw.
				obj.NameKey = (string)map ["NameKey"];
				obj.Icon = (string)map ["Icon"];
				obj.ArsenalLev = (int)map ["ArsenalLev"];
				obj.MaxStoredGold = (int)map ["MaxStoredGold"];
				obj.MaxStoredOil = (int)map ["MaxStoredOil"];
				return obj;
		}
}
