/*
 * Holds one raid resource row (ID, name, gold, oil, boss flag), with ToMap and parse converting to
 * and from a Hashtable under the same keys.
 */
using System.Collections;

public class DBRaidRes {

		/// <summary>
		/// Numbers live only as Utl.int2Bio byte arrays, and every read decodes them again through
		/// Utl.bio2Int.
		/// </summary>
		byte[] _ID;
		public int ID {
				get {
						return Utl.bio2Int (_ID);
				}
				set {
						_ID = Utl.int2Bio (value);
				}
		}

		public string Name;

		byte[] _GOLD;
		public int GOLD {
				get {
						return Utl.bio2Int (_GOLD);
				}
				set {
						_GOLD = Utl.int2Bio (value);
				}
		}

		byte[] _OIL;
		public int OIL {
				get {
						return Utl.bio2Int (_OIL);
				}
				set {
						_OIL = Utl.int2Bio (value);
				}
		}

		public bool IsBoss;

		//==========================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["Name"] = this.Name;
				map ["GOLD"] = this.GOLD;
				map ["OIL"] = this.OIL;
				map ["IsBoss"] = this.IsBoss;
				return map;
		}

		public static DBRaidRes parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBRaidRes obj = new DBRaidRes ();
				// These are unboxing casts: a missing key throws NullReferenceException, and a
				// value boxed as another numeric type throws InvalidCastException.
				obj.ID = (int)map ["ID"];
				obj.Name = (string)map ["Name"];
				obj.GOLD = (int)map ["GOLD"];
				obj.OIL = (int)map ["OIL"];
				obj.IsBoss = (bool)map ["IsBoss"];
				return obj;
		}
}
