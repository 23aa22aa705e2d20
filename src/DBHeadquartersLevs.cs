/*
 * One row of the headquarters-level table, with 33 int columns: GID and Lev identify the row, and
 * the rest are per-kind counts. Each column is kept only as a byte array: setters store
 * Utl.int2Bio(value) and getters return Utl.bio2Int of it, so every read decodes afresh. ToMap
 * writes the columns into a Hashtable under their property names, and parse reads the same names
 * back. DBCFHeadquartersLevs hands parse to DBUtl.readCfg to build its table.
 */
using System.Collections;

/// <summary>
/// 主城每级可建造的数量上限(GID = Lev = 主城等级)
/// </summary>
public class DBHeadquartersLevs {

		/// <summary>
		/// Like every backing array here, this is null until its property is set, so reading a
		/// property of a fresh object passes null to Utl.bio2Int.
		/// </summary>
		byte[] _GID;
		public int GID {
				get {
						// DBCFHeadquartersLevs.getbyGIDAndLev reads GID for every row it scans,
						// but reads Lev only for rows whose GID matched, because && stops early.
						return Utl.bio2Int (_GID);
				}
				set {
						// Setters run in parse, once per column, before the row is returned.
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

		byte[] _Wall;
		public int Wall {
				get {
						return Utl.bio2Int (_Wall);
				}
				set {
						_Wall = Utl.int2Bio (value);
				}
		}

		byte[] _TechnologicalCentre;
		public int TechnologicalCentre {
				get {
						return Utl.bio2Int (_TechnologicalCentre);
				}
				set {
						_TechnologicalCentre = Utl.int2Bio (value);
				}
		}

		byte[] _Arsenal;
		public int Arsenal {
				get {
						return Utl.bio2Int (_Arsenal);
				}
				set {
						_Arsenal = Utl.int2Bio (value);
				}
		}

		byte[] _OilWell;
		public int OilWell {
				get {
						return Utl.bio2Int (_OilWell);
				}
				set {
						_OilWell = Utl.int2Bio (value);
				}
		}

		byte[] _GoldMine;
		public int GoldMine {
				get {
						return Utl.bio2Int (_GoldMine);
				}
				set {
						_GoldMine = Utl.int2Bio (value);
				}
		}

		byte[] _Alliance;
		public int Alliance {
				get {
						return Utl.bio2Int (_Alliance);
				}
				set {
						_Alliance = Utl.int2Bio (value);
				}
		}

		byte[] _GoldStorage;
		public int GoldStorage {
				get {
						return Utl.bio2Int (_GoldStorage);
				}
				set {
						_GoldStorage = Utl.int2Bio (value);
				}
		}

		byte[] _OilStorage;
		public int OilStorage {
				get {
						return Utl.bio2Int (_OilStorage);
				}
				set {
						_OilStorage = Utl.int2Bio (value);
				}
		}

		byte[] _Turret;
		public int Turret {
				get {
						return Utl.bio2Int (_Turret);
				}
				set {
						_Turret = Utl.int2Bio (value);
				}
		}

		byte[] _SpitfireTower;
		public int SpitfireTower {
				get {
						return Utl.bio2Int (_SpitfireTower);
				}
				set {
						_SpitfireTower = Utl.int2Bio (value);
				}
		}

		byte[] _HeavyGun;
		public int HeavyGun {
				get {
						return Utl.bio2Int (_HeavyGun);
				}
				set {
						_HeavyGun = Utl.int2Bio (value);
				}
		}

		byte[] _Mortar;
		public int Mortar {
				get {
						return Utl.bio2Int (_Mortar);
				}
				set {
						_Mortar = Utl.int2Bio (value);
				}
		}

		byte[] _Cannon;
		public int Cannon {
				get {
						return Utl.bio2Int (_Cannon);
				}
				set {
						_Cannon = Utl.int2Bio (value);
				}
		}

		byte[] _Thunderbolt;
		public int Thunderbolt {
				get {
						return Utl.bio2Int (_Thunderbolt);
				}
				set {
						_Thunderbolt = Utl.int2Bio (value);
				}
		}

		byte[] _DestroyerRocket;
		public int DestroyerRocket {
				get {
						return Utl.bio2Int (_DestroyerRocket);
				}
				set {
						_DestroyerRocket = Utl.int2Bio (value);
				}
		}

		byte[] _Landmine;
		public int Landmine {
				get {
						return Utl.bio2Int (_Landmine);
				}
				set {
						_Landmine = Utl.int2Bio (value);
				}
		}

		byte[] _AirBomb;
		public int AirBomb {
				get {
						return Utl.bio2Int (_AirBomb);
				}
				set {
						_AirBomb = Utl.int2Bio (value);
				}
		}

		byte[] _Mine;
		public int Mine {
				get {
						return Utl.bio2Int (_Mine);
				}
				set {
						_Mine = Utl.int2Bio (value);
				}
		}

		byte[] _FrozenMine;
		public int FrozenMine {
				get {
						return Utl.bio2Int (_FrozenMine);
				}
				set {
						_FrozenMine = Utl.int2Bio (value);
				}
		}

		byte[] _IceStorm;
		public int IceStorm {
				get {
						return Utl.bio2Int (_IceStorm);
				}
				set {
						_IceStorm = Utl.int2Bio (value);
				}
		}

		byte[] _Monster;
		public int Monster {
				get {
						return Utl.bio2Int (_Monster);
				}
				set {
						_Monster = Utl.int2Bio (value);
				}
		}

		byte[] _Swirl;
		public int Swirl {
				get {
						return Utl.bio2Int (_Swirl);
				}
				set {
						_Swirl = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// Flag1 to Flag5 are five separate columns, each with its own key in ToMap and parse.
		/// </summary>
		byte[] _Flag1;
		public int Flag1 {
				get {
						return Utl.bio2Int (_Flag1);
				}
				set {
						_Flag1 = Utl.int2Bio (value);
				}
		}

		byte[] _Flag2;
		public int Flag2 {
				get {
						return Utl.bio2Int (_Flag2);
				}
				set {
						_Flag2 = Utl.int2Bio (value);
				}
		}

		byte[] _Flag3;
		public int Flag3 {
				get {
						return Utl.bio2Int (_Flag3);
				}
				set {
						_Flag3 = Utl.int2Bio (value);
				}
		}

		byte[] _Flag4;
		public int Flag4 {
				get {
						return Utl.bio2Int (_Flag4);
				}
				set {
						_Flag4 = Utl.int2Bio (value);
				}
		}

		byte[] _Flag5;
		public int Flag5 {
				get {
						return Utl.bio2Int (_Flag5);
				}
				set {
						_Flag5 = Utl.int2Bio (value);
				}
		}

		byte[] _Sculpture;
		public int Sculpture {
				get {
						return Utl.bio2Int (_Sculpture);
				}
				set {
						_Sculpture = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// AirRaidMagic, CureMagic and WildMagic are the last three columns in both ToMap and
		/// parse.
		/// </summary>
		byte[] _AirRaidMagic;
		public int AirRaidMagic {
				get {
						return Utl.bio2Int (_AirRaidMagic);
				}
				set {
						_AirRaidMagic = Utl.int2Bio (value);
				}
		}

		byte[] _CureMagic;
		public int CureMagic {
				get {
						return Utl.bio2Int (_CureMagic);
				}
				set {
						_CureMagic = Utl.int2Bio (value);
				}
		}

		byte[] _WildMagic;
		public int WildMagic {
				get {
						return Utl.bio2Int (_WildMagic);
				}
				set {
						_WildMagic = Utl.int2Bio (value);
				}
		}

		// ===========================================

		public Hashtable ToMap ()
		{
				// The keys are exactly the property names that parse reads, so parse(ToMap())
				// rebuilds every column. Renaming a key on one side only makes parse throw for
				// that column.
				Hashtable map = new Hashtable ();
				// Values go in as boxed Int32, which B2OutputStream writes as INT tags and
				// B2InputStream returns as Int32 again.
				map ["GID"] = this.GID;
				map ["Lev"] = this.Lev;
				map ["Wall"] = this.Wall;
				map ["TechnologicalCentre"] = this.TechnologicalCentre;
				map ["Arsenal"] = this.Arsenal;
				map ["OilWell"] = this.OilWell;
				map ["GoldMine"] = this.GoldMine;
				map ["Alliance"] = this.Alliance;
				map ["GoldStorage"] = this.GoldStorage;
				map ["OilStorage"] = this.OilStorage;
				map ["Turret"] = this.Turret;
				map ["SpitfireTower"] = this.SpitfireTower;
				map ["HeavyGun"] = this.HeavyGun;
				map ["Mortar"] = this.Mortar;
				map ["Cannon"] = this.Cannon;
				map ["Thunderbolt"] = this.Thunderbolt;
				map ["DestroyerRocket"] = this.DestroyerRocket;
				map ["Landmine"] = this.Landmine;
				map ["AirBomb"] = this.AirBomb;
				map ["Mine"] = this.Mine;
				map ["FrozenMine"] = this.FrozenMine;
				map ["IceStorm"] = this.IceStorm;
				map ["Monster"] = this.Monster;
				map ["Swirl"] = this.Swirl;
				map ["Flag1"] = this.Flag1;
				map ["Flag2"] = this.Flag2;
				map ["Flag3"] = this.Flag3;
				map ["Flag4"] = this.Flag4;
				map ["Flag5"] = this.Flag5;
				map ["Sculpture"] = this.Sculpture;
				map ["AirRaidMagic"] = this.AirRaidMagic;
				map ["CureMagic"] = this.CureMagic;
				map ["WildMagic"] = this.WildMagic;
				return map;
		}

		/// <summary>
		/// Columns are read in declaration order, and each (int) cast unboxes. The first missing
		/// key throws NullReferenceException and the first non-Int32 value throws
		/// InvalidCastException; no partial row is returned.
		/// </summary>
		public static DBHeadquartersLevs parse (Hashtable map)
		{
				// A null map gives null instead of an exception.
				if (map == null)
						return null;
				
				DBHeadquartersLevs obj = new DBHeadquartersLevs ();
				// Example: a B2 entry "GID" followed by tag 2 and the bytes 00 00 00 03 reads back
				// as Int32 3 and sets GID to 3. The same number under the LONG tag comes back as
				// Int64, and this cast throws.
				obj.GID = (int)map ["GID"];
				// Lev is paired with GID for lookups; if two rows share the same GID and Lev, only
				// the first one scanned is ever returned.
				obj.Lev = (int)map ["Lev"];
				obj.Wall = (int)map ["Wall"];
				obj.TechnologicalCentre = (int)map ["TechnologicalCentre"];
				obj.Arsenal = (int)map ["Arsenal"];
				obj.OilWell = (int)map ["OilWell"];
				obj.GoldMine = (int)map ["GoldMine"];
				obj.Alliance = (int)map ["Alliance"];
				obj.GoldStorage = (int)map ["GoldStorage"];
				obj.OilStorage = (int)map ["OilStorage"];
				obj.Turret = (int)map ["Turret"];
				obj.SpitfireTower = (int)map ["SpitfireTower"];
				obj.HeavyGun = (int)map ["HeavyGun"];
				obj.Mortar = (int)map ["Mortar"];
				obj.Cannon = (int)map ["Cannon"];
				obj.Thunderbolt = (int)map ["Thunderbolt"];
				obj.DestroyerRocket = (int)map ["DestroyerRocket"];
				obj.Landmine = (int)map ["Landmine"];
				obj.AirBomb = (int)map ["AirBomb"];
				obj.Mine = (int)map ["Mine"];
				obj.FrozenMine = (int)map ["FrozenMine"];
				obj.IceStorm = (int)map ["IceStorm"];
				obj.Monster = (int)map ["Monster"];
				obj.Swirl = (int)map ["Swirl"];
				obj.Flag1 = (int)map ["Flag1"];
				obj.Flag2 = (int)map ["Flag2"];
				obj.Flag3 = (int)map ["Flag3"];
				obj.Flag4 = (int)map ["Flag4"];
				obj.Flag5 = (int)map ["Flag5"];
				obj.Sculpture = (int)map ["Sculpture"];
				obj.AirRaidMagic = (int)map ["AirRaidMagic"];
				obj.CureMagic = (int)map ["CureMagic"];
				// WildMagic is the last key read; a map that holds only some of the columns throws
				// at the first missing one.
				obj.WildMagic = (int)map ["WildMagic"];
				return obj;
		}
}
