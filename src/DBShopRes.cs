/*
 * Holds one resource pack row: a buy resource type and value, a cost resource type and value,
 * market and identifier strings, and Closed and Monthly flags. CostResValue is the only double and
 * goes through Utl.Double2Bio and Utl.bio2Double; the other numbers use the int pair. ToMap and
 * parse use identical keys.
 */
using System.Collections;

public class DBShopRes {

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
		public string BuyResType;

		byte[] _BuyResValue;
		public int BuyResValue {
				get {
						return Utl.bio2Int (_BuyResValue);
				}
				set {
						_BuyResValue = Utl.int2Bio (value);
				}
		}

		public string CostResType;

		byte[] _CostResValue;
		/// <summary>
		/// Being a double, this can hold fractional values such as 0.99, which the int properties
		/// cannot.
		/// </summary>
		public double CostResValue {
				get {
						return Utl.bio2Double (_CostResValue);
				}
				set {
						_CostResValue = Utl.Double2Bio (value);
				}
		}

		public string Market;
		public bool Closed;
		public string Identifier;
		public bool Monthly;
		public string Desc;

		// ===========================================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["Name"] = this.Name;
				map ["NameKey"] = this.NameKey;
				map ["GID"] = this.GID;
				map ["Icon"] = this.Icon;
				map ["BuyResType"] = this.BuyResType;
				map ["BuyResValue"] = this.BuyResValue;
				map ["CostResType"] = this.CostResType;
				// Written as a boxed double, so a map from ToMap passes back through the double
				// cast in parse.
				map ["CostResValue"] = this.CostResValue;
				map ["Market"] = this.Market;
				map ["Closed"] = this.Closed;
				map ["Identifier"] = this.Identifier;
				map ["Monthly"] = this.Monthly;
				map ["Desc"] = this.Desc;
				return map;
		}

		public static DBShopRes parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBShopRes obj = new DBShopRes ();
				obj.ID = (int)map ["ID"];
				obj.Name = (string)map ["Name"];
				obj.NameKey = (string)map ["NameKey"];
				obj.GID = (int)map ["GID"];
				obj.Icon = (string)map ["Icon"];
				obj.BuyResType = (string)map ["BuyResType"];
				obj.BuyResValue = (int)map ["BuyResValue"];
				obj.CostResType = (string)map ["CostResType"];
				// This needs a boxed double: a cost put in the map as an int, such as 5 rather
				// than 5.0, throws InvalidCastException here.
				obj.CostResValue = (double)map ["CostResValue"];
				obj.Market = (string)map ["Market"];
				obj.Closed = (bool)map ["Closed"];
				obj.Identifier = (string)map ["Identifier"];
				obj.Monthly = (bool)map ["Monthly"];
				obj.Desc = (string)map ["Desc"];
				return obj;
		}

}
