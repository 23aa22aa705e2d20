/*
 * Represents one shop entry (ID, names, visibility, GID, type, icon, description), converted to
 * and from a Hashtable by ToMap and parse.
 */
using System.Collections;

public class DBShop {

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
		/// <summary>
		/// Plain field, not byte-encoded, like the strings.
		/// </summary>
		public bool visible;

		byte[] _GID;
		public int GID {
				get {
						return Utl.bio2Int (_GID);
				}
				set {
						_GID = Utl.int2Bio (value);
				}
		}

		byte[] _Type;
		public int Type {
				get {
						return Utl.bio2Int (_Type);
				}
				set {
						_Type = Utl.int2Bio (value);
				}
		}

		public string Icon;
		public string Desc;

		// ===========================================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["Name"] = this.Name;
				map ["NameKey"] = this.NameKey;
				map ["visible"] = this.visible;
				map ["GID"] = this.GID;
				map ["Type"] = this.Type;
				map ["Icon"] = this.Icon;
				map ["Desc"] = this.Desc;
				return map;
		}

		public static DBShop parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBShop obj = new DBShop ();
				obj.ID = (int)map ["ID"];
				obj.Name = (string)map ["Name"];
				obj.NameKey = (string)map ["NameKey"];
				// This key is lowercase visible, unlike its neighbours. Hashtable string keys are
				// case-sensitive, so a map spelling it Visible makes this bool unboxing throw.
				obj.visible = (bool)map ["visible"];
				obj.GID = (int)map ["GID"];
				obj.Type = (int)map ["Type"];
				obj.Icon = (string)map ["Icon"];
				obj.Desc = (string)map ["Desc"];
				return obj;
		}
}
