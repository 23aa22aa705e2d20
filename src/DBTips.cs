/*
 * Holds one tip row, a numeric ID plus the strings GID, param and tips, mapped to and from a
 * Hashtable.
 */
using System.Collections;

public class DBTips {

		byte[] _ID;
		public int ID {
				get {
						return Utl.bio2Int (_ID);
				}
				set {
						_ID = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// GID is a string here, so parse casts it with (string), and a boxed int under that key
		/// throws InvalidCastException.
		/// </summary>
		public string GID;
		public string param;
		public string tips;

		//==============================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["GID"] = this.GID;
				map ["param"] = this.param;
				map ["tips"] = this.tips;
				return map;
		}

		public static DBTips parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBTips obj = new DBTips ();
				obj.ID = (int)map ["ID"];
				obj.GID = (string)map ["GID"];
				obj.param = (string)map ["param"];
				obj.tips = (string)map ["tips"];
				return obj;
		}
}
