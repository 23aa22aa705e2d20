/*
 * Describes one shield entry: identifiers, icon, a cost resource type and amount, and work and
 * cooldown times. Integers are encoded by Utl.int2Bio and decoded by Utl.bio2Int on each access.
 * ToMap and parse mirror each other key for key.
 */
using System.Collections;

public class DBShield {

		/// <summary>
		/// Until the setter runs this array is null, and the getter hands it straight to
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
		public string NameKey;

		byte[] _GID;
		public int GID {
				get {
						return Utl.bio2Int (_GID);
				}
				set {
						_GID = Utl.int2Bio (value);
				}
		}

		public string Icon;
		public string CostResType;

		byte[] _CostResValue;
		public int CostResValue {
				get {
						return Utl.bio2Int (_CostResValue);
				}
				set {
						_CostResValue = Utl.int2Bio (value);
				}
		}

		byte[] _WorkTime;
		public int WorkTime {
				get {
						return Utl.bio2Int (_WorkTime);
				}
				set {
						_WorkTime = Utl.int2Bio (value);
				}
		}

		byte[] _CDTime;
		public int CDTime {
				get {
						return Utl.bio2Int (_CDTime);
				}
				set {
						_CDTime = Utl.int2Bio (value);
				}
		}

		public string Desc;

		// ==========================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["Name"] = this.Name;
				map ["NameKey"] = this.NameKey;
				map ["GID"] = this.GID;
				map ["Icon"] = this.Icon;
				map ["CostResType"] = this.CostResType;
				map ["CostResValue"] = this.CostResValue;
				map ["WorkTime"] = this.WorkTime;
				map ["CDTime"] = this.CDTime;
				map ["Desc"] = this.Desc;
				return map;
		}

		public static DBShield parse (Hashtable map)
		{
				// A null map yields null. Otherwise each int key must be present, since unboxing a
				// missing entry throws.
				if (map == null)
						return null;
				
				DBShield obj = new DBShield ();
				obj.ID = (int)map ["ID"];
				// String casts tolerate a missing key and leave the field null.
				obj.Name = (string)map ["Name"];
				obj.NameKey = (string)map ["NameKey"];
				obj.GID = (int)map ["GID"];
				obj.Icon = (string)map ["Icon"];
				obj.CostResType = (string)map ["CostResType"];
				obj.CostResValue = (int)map ["CostResValue"];
				obj.WorkTime = (int)map ["WorkTime"];
				obj.CDTime = (int)map ["CDTime"];
				obj.Desc = (string)map ["Desc"];
				return obj;
		}
}
