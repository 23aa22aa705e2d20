/*
 * Holds one skill config row: GID, Lev and HeadLevel as Utl-encoded byte arrays, plus icon and
 * name-key strings. ToMap and parse round-trip it through a Hashtable.
 */
using System.Collections;

/// <summary>
/// 技能配置(每个gid每个等级一行)
/// </summary>
public class DBMagic {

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

		byte[] _HeadLevel;
		public int HeadLevel {
				get {
						return Utl.bio2Int (_HeadLevel);
				}
				set {
						_HeadLevel = Utl.int2Bio (value);
				}
		}

		public string Icon;
		public string NameKey;

		// ===========================================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["GID"] = this.GID;
				map ["Lev"] = this.Lev;
				map ["HeadLevel"] = this.HeadLevel;
				map ["Icon"] = this.Icon;
				map ["NameKey"] = this.NameKey;
				return map;
		}

		public static DBMagic parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBMagic obj = new DBMagic ();
				// These are direct casts, not MapEx reads: each numeric key must hold a boxed int,
				// and a missing key or another numeric type makes the cast throw.
				obj.GID = (int)map ["GID"];
				obj.Lev = (int)map ["Lev"];
				obj.HeadLevel = (int)map ["HeadLevel"];
				obj.Icon = (string)map ["Icon"];
				obj.NameKey = (string)map ["NameKey"];
				return obj;
		}
}
