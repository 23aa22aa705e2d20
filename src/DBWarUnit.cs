/*
 * Describes one war unit type as a flat record: identity and level, build times, costs and
 * resource types, footprint and space, combat and targeting values, effect names and flags. Each
 * integer is kept only as bytes from Utl.int2Bio and decoded by Utl.bio2Int whenever it is read.
 * BuildCost alone applies a discount from GlVar.FAEventCfg when read. ToMap writes the
 * undiscounted cost, so parse, which routes values through the setters, rebuilds the stored base
 * cost rather than a discounted one.
 */
using System.Collections;

public class DBWarUnit {

		/// <summary>
		/// Every numeric property has this shape: the setter encodes into a private array and the
		/// getter decodes it. Before the first set the array is null and is passed as such to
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

		byte[] _Type;
		public int Type {
				get {
						return Utl.bio2Int (_Type);
				}
				set {
						_Type = Utl.int2Bio (value);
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

		byte[] _BuildTimeS;
		public int BuildTimeS {
				get {
						return Utl.bio2Int (_BuildTimeS);
				}
				set {
						_BuildTimeS = Utl.int2Bio (value);
				}
		}

		public string BuildRscType1;

		/// <summary>
		/// Holds the base cost. The setter stores its argument unchanged, and only the getter
		/// applies a discount.
		/// </summary>
		byte[] _BuildCost;
		public int BuildCost {
				get {
						// The event config is consulted on every read with nothing cached, so one
						// object reports different costs as GlVar.FAEventCfg changes.
						if (MapEx.getBool(GlVar.FAEventCfg,"isActive")) {
							int petCostReduce=MapEx.getInt(GlVar.FAEventCfg,"petCostReduce");
							// Dividing by 100f keeps this a float. With petCostReduce 20 the
							// factor is 0.8, so a stored 999 reads as 799 because the int cast
							// truncates 799.2. A petCostReduce of 150 gives a factor of -0.5.
							float factor=1-petCostReduce / 100f;
								return (int)(Utl.bio2Int (_BuildCost)*factor);
								
						} else
								return Utl.bio2Int (_BuildCost);
				}
				set {
						_BuildCost = Utl.int2Bio (value);
				}
		}

		byte[] _BuildTimeM;
		public int BuildTimeM {
				get {
						return Utl.bio2Int (_BuildTimeM);
				}
				set {
						_BuildTimeM = Utl.int2Bio (value);
				}
		}

		public string BuildRscType2;

		byte[] _UpCost;
		public int UpCost {
				get {
						return Utl.bio2Int (_UpCost);
				}
				set {
						_UpCost = Utl.int2Bio (value);
				}
		}

		byte[] _TechCenterLevel;
		public int TechCenterLevel {
				get {
						return Utl.bio2Int (_TechCenterLevel);
				}
				set {
						_TechCenterLevel = Utl.int2Bio (value);
				}
		}

		byte[] _MaxProductNum;
		public int MaxProductNum {
				get {
						return Utl.bio2Int (_MaxProductNum);
				}
				set {
						_MaxProductNum = Utl.int2Bio (value);
				}
		}

		byte[] _SpaceSize;
		public int SpaceSize {
				get {
						return Utl.bio2Int (_SpaceSize);
				}
				set {
						_SpaceSize = Utl.int2Bio (value);
				}
		}

		byte[] _BuildingW;
		public int BuildingW {
				get {
						return Utl.bio2Int (_BuildingW);
				}
				set {
						_BuildingW = Utl.int2Bio (value);
				}
		}

		byte[] _BuildingH;
		public int BuildingH {
				get {
						return Utl.bio2Int (_BuildingH);
				}
				set {
						_BuildingH = Utl.int2Bio (value);
				}
		}

		public string Icon;

		byte[] _ArsenalLev;
		public int ArsenalLev {
				get {
						return Utl.bio2Int (_ArsenalLev);
				}
				set {
						_ArsenalLev = Utl.int2Bio (value);
				}
		}

		byte[] _TechTypeID;
		public int TechTypeID {
				get {
						return Utl.bio2Int (_TechTypeID);
				}
				set {
						_TechTypeID = Utl.int2Bio (value);
				}
		}

		byte[] _TechlevLimit;
		public int TechlevLimit {
				get {
						return Utl.bio2Int (_TechlevLimit);
				}
				set {
						_TechlevLimit = Utl.int2Bio (value);
				}
		}

		byte[] _Damage;
		public int Damage {
				get {
						return Utl.bio2Int (_Damage);
				}
				set {
						_Damage = Utl.int2Bio (value);
				}
		}

		byte[] _Hitpoints;
		public int Hitpoints {
				get {
						return Utl.bio2Int (_Hitpoints);
				}
				set {
						_Hitpoints = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// Plain bools, not byte-encoded, read and written directly.
		/// </summary>
		public bool Hidden;
		public bool IsFlying;

		byte[] _SolderNum;
		public int SolderNum {
				get {
						return Utl.bio2Int (_SolderNum);
				}
				set {
						_SolderNum = Utl.int2Bio (value);
				}
		}

		byte[] _MoveSpeed;
		public int MoveSpeed {
				get {
						return Utl.bio2Int (_MoveSpeed);
				}
				set {
						_MoveSpeed = Utl.int2Bio (value);
				}
		}

		public bool SelfExplode;
		public string DeployEffect;
		public string Projectile;

		byte[] _AttackRange;
		public int AttackRange {
				get {
						return Utl.bio2Int (_AttackRange);
				}
				set {
						_AttackRange = Utl.int2Bio (value);
				}
		}

		byte[] _MinAttackRange;
		public int MinAttackRange {
				get {
						return Utl.bio2Int (_MinAttackRange);
				}
				set {
						_MinAttackRange = Utl.int2Bio (value);
				}
		}

		byte[] _AttackSpeedMS;
		public int AttackSpeedMS {
				get {
						return Utl.bio2Int (_AttackSpeedMS);
				}
				set {
						_AttackSpeedMS = Utl.int2Bio (value);
				}
		}

		/// <summary>
		/// The key spelling Prefered is used identically in ToMap and parse, so external maps must
		/// match it exactly.
		/// </summary>
		byte[] _PreferedTargetDamageMod;
		public int PreferedTargetDamageMod {
				get {
						return Utl.bio2Int (_PreferedTargetDamageMod);
				}
				set {
						_PreferedTargetDamageMod = Utl.int2Bio (value);
				}
		}

		byte[] _PreferedTargetType;
		public int PreferedTargetType {
				get {
						return Utl.bio2Int (_PreferedTargetType);
				}
				set {
						_PreferedTargetType = Utl.int2Bio (value);
				}
		}

		byte[] _DamageRadius;
		public int DamageRadius {
				get {
						return Utl.bio2Int (_DamageRadius);
				}
				set {
						_DamageRadius = Utl.int2Bio (value);
				}
		}

		public string AttackEffect;
		public bool AirTargets;
		public bool GroundTargets;

		byte[] _Bullets;
		public int Bullets {
				get {
						return Utl.bio2Int (_Bullets);
				}
				set {
						_Bullets = Utl.int2Bio (value);
				}
		}

		byte[] _DestructionXP;
		public int DestructionXP {
				get {
						return Utl.bio2Int (_DestructionXP);
				}
				set {
						_DestructionXP = Utl.int2Bio (value);
				}
		}

		public bool Locked;

		byte[] _TriggerRadius;
		public int TriggerRadius {
				get {
						return Utl.bio2Int (_TriggerRadius);
				}
				set {
						_TriggerRadius = Utl.int2Bio (value);
				}
		}

		public string DescKey;

		// ==================================================

		public Hashtable ToMap ()
		{
				// Numeric entries are the decoded ints from each getter, except BuildCost. String
				// and bool fields go in as they are.
				Hashtable map = new Hashtable ();
				map ["ID"] = this.ID;
				map ["Name"] = this.Name;
				map ["NameKey"] = this.NameKey;
				map ["GID"] = this.GID;
				map ["Type"] = this.Type;
				map ["Lev"] = this.Lev;
				map ["BuildTimeS"] = this.BuildTimeS;
				map ["BuildRscType1"] = this.BuildRscType1;
				// This reads the byte array directly, not the BuildCost getter, so the map carries
				// the undiscounted cost. Using the getter would let a ToMap-then-parse round trip
				// during an active event store the discounted value and discount it again on the
				// next read.
				map ["BuildCost"] = Utl.bio2Int (_BuildCost);
				map ["BuildTimeM"] = this.BuildTimeM;
				map ["BuildRscType2"] = this.BuildRscType2;
				map ["UpCost"] = this.UpCost;
				map ["TechCenterLevel"] = this.TechCenterLevel;
				map ["MaxProductNum"] = this.MaxProductNum;
				map ["SpaceSize"] = this.SpaceSize;
				map ["BuildingW"] = this.BuildingW;
				map ["BuildingH"] = this.BuildingH;
				map ["Icon"] = this.Icon;
				map ["ArsenalLev"] = this.ArsenalLev;
				map ["TechTypeID"] = this.TechTypeID;
				map ["TechlevLimit"] = this.TechlevLimit;
				map ["Damage"] = this.Damage;
				map ["Hitpoints"] = this.Hitpoints;
				map ["Hidden"] = this.Hidden;
				map ["IsFlying"] = this.IsFlying;
				map ["SolderNum"] = this.SolderNum;
				map ["MoveSpeed"] = this.MoveSpeed;
				map ["SelfExplode"] = this.SelfExplode;
				map ["DeployEffect"] = this.DeployEffect;
				map ["Projectile"] = this.Projectile;
				map ["AttackRange"] = this.AttackRange;
				map ["MinAttackRange"] = this.MinAttackRange;
				map ["AttackSpeedMS"] = this.AttackSpeedMS;
				map ["PreferedTargetDamageMod"] = this.PreferedTargetDamageMod;
				map ["PreferedTargetType"] = this.PreferedTargetType;
				map ["DamageRadius"] = this.DamageRadius;
				map ["AttackEffect"] = this.AttackEffect;
				map ["AirTargets"] = this.AirTargets;
				map ["GroundTargets"] = this.GroundTargets;
				map ["Bullets"] = this.Bullets;
				map ["DestructionXP"] = this.DestructionXP;
				map ["Locked"] = this.Locked;
				map ["TriggerRadius"] = this.TriggerRadius;
				map ["DescKey"] = this.DescKey;
				return map;
		}

		public static DBWarUnit parse (Hashtable map)
		{
				// A null map yields null. Otherwise each int and bool key must hold a value boxed
				// as exactly that type, or the cast throws and no object is returned.
				if (map == null)
						return null;
				
				DBWarUnit obj = new DBWarUnit ();
				obj.ID = (int)map ["ID"];
				obj.Name = (string)map ["Name"];
				obj.NameKey = (string)map ["NameKey"];
				obj.GID = (int)map ["GID"];
				obj.Type = (int)map ["Type"];
				obj.Lev = (int)map ["Lev"];
				obj.BuildTimeS = (int)map ["BuildTimeS"];
				// Strings such as BuildRscType1 cast to null when the key is missing instead of
				// throwing.
				obj.BuildRscType1 = (string)map ["BuildRscType1"];
				// The setter stores this value as given; any discount applies only when BuildCost
				// is read.
				obj.BuildCost = (int)map ["BuildCost"];
				obj.BuildTimeM = (int)map ["BuildTimeM"];
				obj.BuildRscType2 = (string)map ["BuildRscType2"];
				obj.UpCost = (int)map ["UpCost"];
				obj.TechCenterLevel = (int)map ["TechCenterLevel"];
				obj.MaxProductNum = (int)map ["MaxProductNum"];
				obj.SpaceSize = (int)map ["SpaceSize"];
				obj.BuildingW = (int)map ["BuildingW"];
				obj.BuildingH = (int)map ["BuildingH"];
				obj.Icon = (string)map ["Icon"];
				obj.ArsenalLev = (int)map ["ArsenalLev"];
				obj.TechTypeID = (int)map ["TechTypeID"];
				obj.TechlevLimit = (int)map ["TechlevLimit"];
				obj.Damage = (int)map ["Damage"];
				obj.Hitpoints = (int)map ["Hitpoints"];
				// Bool fields unbox like the ints, so a missing Hidden key throws
				// NullReferenceException.
				obj.Hidden = (bool)map ["Hidden"];
				obj.IsFlying = (bool)map ["IsFlying"];
				obj.SolderNum = (int)map ["SolderNum"];
				obj.MoveSpeed = (int)map ["MoveSpeed"];
				obj.SelfExplode = (bool)map ["SelfExplode"];
				obj.DeployEffect = (string)map ["DeployEffect"];
				obj.Projectile = (string)map ["Projectile"];
				obj.AttackRange = (int)map ["AttackRange"];
				obj.MinAttackRange = (int)map ["MinAttackRange"];
				obj.AttackSpeedMS = (int)map ["AttackSpeedMS"];
				obj.PreferedTargetDamageMod = (int)map ["PreferedTargetDamageMod"];
				obj.PreferedTargetType = (int)map ["PreferedTargetType"];
				obj.DamageRadius = (int)map ["DamageRadius"];
				obj.AttackEffect = (string)map ["AttackEffect"];
				obj.AirTargets = (bool)map ["AirTargets"];
				obj.GroundTargets = (bool)map ["GroundTargets"];
				obj.Bullets = (int)map ["Bullets"];
				obj.DestructionXP = (int)map ["DestructionXP"];
				obj.Locked = (bool)map ["Locked"];
				obj.TriggerRadius = (int)map ["TriggerRadius"];
				obj.DescKey = (string)map ["DescKey"];
				return obj;
		}
}
