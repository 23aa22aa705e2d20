/*
 * Holds one talk row linking a level, a building ID and two raid IDs to a role icon and a content
 * key. ToMap and parse are a matched pair.
 */
using System.Collections;

public class DBTalking {

		/// <summary>
		/// Only the Utl.int2Bio bytes are stored, and each read calls Utl.bio2Int anew.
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

		byte[] _Lev;
		public int Lev {
				get {
						return Utl.bio2Int (_Lev);
				}
				set {
						_Lev = Utl.int2Bio (value);
				}
		}

		byte[] _BuildID;
		public int BuildID {
				get {
						return Utl.bio2Int (_BuildID);
				}
				set {
						_BuildID = Utl.int2Bio (value);
				}
		}

		byte[] _RaidID1;
		public int RaidID1 {
				get {
						return Utl.bio2Int (_RaidID1);
				}
				set {
						_RaidID1 = Utl.int2Bio (value);
				}
		}

		byte[] _RaidID2;
		public int RaidID2 {
				get {
						return Utl.bio2Int (_RaidID2);
				}
				set {
						_RaidID2 = Utl.int2Bio (value);
				}
		}

		public string RoleIcon;
		public string ContentKey;

		//==================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["Lev"] = this.Lev;
				map ["BuildID"] = this.BuildID;
				map ["RaidID1"] = this.RaidID1;
				map ["RaidID2"] = this.RaidID2;
				// The key is RoleIcon followed by a space. parse reads the same spelling, so a map
				// built elsewhere without that space parses RoleIcon as null.
				map ["RoleIcon "] = this.RoleIcon;
				map ["ContentKey"] = this.ContentKey;
				return map;
		}

		public static DBTalking parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBTalking obj = new DBTalking ();
				obj.ID = (int)map ["ID"];
				obj.Lev = (int)map ["Lev"];
				obj.BuildID = (int)map ["BuildID"];
				obj.RaidID1 = (int)map ["RaidID1"];
				obj.RaidID2 = (int)map ["RaidID2"];
				obj.RoleIcon = (string)map ["RoleIcon "];
				obj.ContentKey = (string)map ["ContentKey"];
				return obj;
		}
}
