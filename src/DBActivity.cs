/*
 * One row of the activity reward table. GID picks the activity and LoginDay the day within it.
 * DesKey is a plain string field, while every int column is kept as a byte array from Utl.int2Bio
 * and decoded with Utl.bio2Int on each read. ToMap and parse convert a row to and from a Hashtable
 * keyed by property name.
 */
using System.Collections;

/// <summary>
/// 活动奖励配置(GID 2 = 登录奖励, LoginDay = 第几天)
/// </summary>
public class DBActivity {

		/// <summary>
		/// DBCFActivity.getListByGid collects every row whose GID decodes to the value asked for.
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
		/// DBCFActivity.getByLoginDay matches on this column alone and returns the first row with
		/// that day, whatever its GID.
		/// </summary>
		byte[] _LoginDay;
		public int LoginDay {
				get {
						return Utl.bio2Int (_LoginDay);
				}
				set {
						_LoginDay = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// Not encoded like the int columns; it stays null when the map lacks the key or holds null
		/// there.
		/// </summary>
		public string DesKey;

		byte[] _GoldAward;
		public int GoldAward {
				get {
						return Utl.bio2Int (_GoldAward);
				}
				set {
						_GoldAward = Utl.int2Bio (value);
				}
		}

		byte[] _OilAward;
		public int OilAward {
				get {
						return Utl.bio2Int (_OilAward);
				}
				set {
						_OilAward = Utl.int2Bio (value);
				}
		}

		byte[] _GemAward;
		public int GemAward {
				get {
						return Utl.bio2Int (_GemAward);
				}
				set {
						_GemAward = Utl.int2Bio (value);
				}
		}

		byte[] _ShipIDAward;
		public int ShipIDAward {
				get {
						return Utl.bio2Int (_ShipIDAward);
				}
				set {
						_ShipIDAward = Utl.int2Bio (value);
				}
		}

		byte[] _ShipNumAward;
		public int ShipNumAward {
				get {
						return Utl.bio2Int (_ShipNumAward);
				}
				set {
						_ShipNumAward = Utl.int2Bio (value);
				}
		}

		byte[] _BuilderAward;
		public int BuilderAward {
				get {
						return Utl.bio2Int (_BuilderAward);
				}
				set {
						_BuilderAward = Utl.int2Bio (value);
				}
		}

		byte[] _Skill1Award;
		public int Skill1Award {
				get {
						return Utl.bio2Int (_Skill1Award);
				}
				set {
						_Skill1Award = Utl.int2Bio (value);
				}
		}

		byte[] _Skill2Award;
		public int Skill2Award {
				get {
						return Utl.bio2Int (_Skill2Award);
				}
				set {
						_Skill2Award = Utl.int2Bio (value);
				}
		}

		byte[] _Skill3Award;
		public int Skill3Award {
				get {
						return Utl.bio2Int (_Skill3Award);
				}
				set {
						_Skill3Award = Utl.int2Bio (value);
				}
		}

		byte[] _PieceHitpoints;
		public int PieceHitpoints {
				get {
						return Utl.bio2Int (_PieceHitpoints);
				}
				set {
						_PieceHitpoints = Utl.int2Bio (value);
				}
		}

		byte[] _PieceDamage;
		public int PieceDamage {
				get {
						return Utl.bio2Int (_PieceDamage);
				}
				set {
						_PieceDamage = Utl.int2Bio (value);
				}
		}

		byte[] _PieceAttackSpeed;
		public int PieceAttackSpeed {
				get {
						return Utl.bio2Int (_PieceAttackSpeed);
				}
				set {
						_PieceAttackSpeed = Utl.int2Bio (value);
				}
		}

		// ===========================================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["GID"] = this.GID;
				map ["LoginDay"] = this.LoginDay;
				// A null DesKey is stored as a null entry, which B2OutputStream writes with the
				// NULL tag and B2InputStream reads back as null.
				map ["DesKey"] = this.DesKey;
				map ["GoldAward"] = this.GoldAward;
				map ["OilAward"] = this.OilAward;
				map ["GemAward"] = this.GemAward;
				map ["ShipIDAward"] = this.ShipIDAward;
				map ["ShipNumAward"] = this.ShipNumAward;
				map ["BuilderAward"] = this.BuilderAward;
				map ["Skill1Award"] = this.Skill1Award;
				map ["Skill2Award"] = this.Skill2Award;
				map ["Skill3Award"] = this.Skill3Award;
				map ["PieceHitpoints"] = this.PieceHitpoints;
				map ["PieceDamage"] = this.PieceDamage;
				map ["PieceAttackSpeed"] = this.PieceAttackSpeed;
				return map;
		}

		/// <summary>
		/// The int columns unbox with (int), so a missing key throws NullReferenceException and a
		/// non-Int32 value throws InvalidCastException; only DesKey may be absent.
		/// </summary>
		public static DBActivity parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBActivity obj = new DBActivity ();
				obj.GID = (int)map ["GID"];
				obj.LoginDay = (int)map ["LoginDay"];
				// A (string) cast of null is allowed, but a non-string value such as an Int32
				// throws InvalidCastException.
				obj.DesKey = (string)map ["DesKey"];
				obj.GoldAward = (int)map ["GoldAward"];
				obj.OilAward = (int)map ["OilAward"];
				obj.GemAward = (int)map ["GemAward"];
				obj.ShipIDAward = (int)map ["ShipIDAward"];
				obj.ShipNumAward = (int)map ["ShipNumAward"];
				obj.BuilderAward = (int)map ["BuilderAward"];
				obj.Skill1Award = (int)map ["Skill1Award"];
				obj.Skill2Award = (int)map ["Skill2Award"];
				obj.Skill3Award = (int)map ["Skill3Award"];
				obj.PieceHitpoints = (int)map ["PieceHitpoints"];
				obj.PieceDamage = (int)map ["PieceDamage"];
				obj.PieceAttackSpeed = (int)map ["PieceAttackSpeed"];
				return obj;
		}
}
