/*
 * One bullet row: two string resources, two bool flags and two int columns kept as Utl.int2Bio
 * byte arrays. ToMap and parse convert it to and from a Hashtable.
 */
using System.Collections;

/// <summary>
/// 子弹配置
/// </summary>
public class DBBullet {

		public string Resouce;
		public string OnHitRes;
		/// <summary>
		/// Plain bool. B2 writes it with the BOOL tag and reads it back as a bool, which parse
		/// unboxes.
		/// </summary>
		public bool LockTarget;

		byte[] _Speed;
		public int Speed {
				get {
						return Utl.bio2Int (_Speed);
				}
				set {
						_Speed = Utl.int2Bio (value);
				}
		}

		byte[] _Height;
		public int Height {
				get {
						return Utl.bio2Int (_Height);
				}
				set {
						_Height = Utl.int2Bio (value);
				}
		}

		public bool Rotate;

		// ===========================================

		public Hashtable ToMap ()
		{
				Hashtable map = new Hashtable ();
				map ["Resouce"] = this.Resouce;
				map ["OnHitRes"] = this.OnHitRes;
				map ["LockTarget"] = this.LockTarget;
				map ["Speed"] = this.Speed;
				map ["Height"] = this.Height;
				map ["Rotate"] = this.Rotate;
				return map;
		}

		public static DBBullet parse (Hashtable map)
		{
				if (map == null)
						return null;
				
				DBBullet obj = new DBBullet ();
				obj.Resouce = (string)map ["Resouce"];
				obj.OnHitRes = (string)map ["OnHitRes"];
				// Unboxing a missing or non-bool value throws, unlike the string casts above.
				obj.LockTarget = (bool)map ["LockTarget"];
				obj.Speed = (int)map ["Speed"];
				obj.Height = (int)map ["Height"];
				obj.Rotate = (bool)map ["Rotate"];
				return obj;
		}
}
