/// <summary>
/// 常量定义。HQ..RES_GOLD 与建筑类型 1/4/5 是固定值（DBUtl 中有写死的 4/5），其余只需互不相同。
/// </summary>
public static class DBConstDefine {
	// 建筑 gid
	public const int GID_BUILDING_HEADQUARTES = 1;
	/// <summary>
	/// Gids 2, 3, 4, 5, 8, 9, 14 and 17 make up DBGIDS.buildingGrids; the headquarters gid 1 and
	/// the rest are left out of it.
	/// </summary>
	public const int GID_BUILDING_TECHNOLOGICAL_CENTRE = 2;
	public const int GID_BUILDING_ARSENAL = 3;
	/// <summary>
	/// Gids 4 and 5 share their numbers with TYPE_BUILDING_DEFENSES and TYPE_BUILDING_TRAP below.
	/// Gids are compared with DBBuilding.GID and types with DBBuilding.Type, so the two sets must
	/// not be swapped.
	/// </summary>
	public const int GID_BUILDING_RES_OIL = 4;
	public const int GID_BUILDING_RES_GOLD = 5;
	public const int GID_BUILDING_LEAGUE = 6;
	public const int GID_BUILDING_WALL = 7;
	public const int GID_BUILDING_GOLD_STORE = 8;
	public const int GID_BUILDING_OIL_STORE = 9;
	public const int GID_BUILDING_DEFENSE_BUOY = 10;
	public const int GID_BUILDING_DEFENSE_SPIT_FIRE_TOWER = 11;
	public const int GID_BUILDING_DEFENSE_HEAVY_GUN = 12;
	public const int GID_BUILDING_DEFENSE_MORTAR = 13;
	public const int GID_BUILDING_DEFENSE_CANNON = 14;
	public const int GID_BUILDING_DEFENSE_THUNDERBOLT = 15;
	public const int GID_BUILDING_DEFENSE_DESTROYER_ROCKET = 16;
	public const int GID_BUILDING_TRAP_MINE = 17;
	public const int GID_BUILDING_TRAP_AIR_BOMB = 18;
	public const int GID_BUILDING_TRAP_GROUND_MINE = 19;
	public const int GID_BUILDING_TRAP_FROZEN_MINE = 20;
	public const int GID_BUILDING_TRAP_ICE_STORM = 21;
	public const int GID_BUILDING_TRAP_MONSTER = 22;
	public const int GID_BUILDING_TRAP_SWIRL = 23;
	public const int GID_BUILDING_OBSTRUCT_1 = 24;
	public const int GID_BUILDING_OBSTRUCT_2 = 25;
	public const int GID_BUILDING_OBSTRUCT_3 = 26;
	public const int GID_BUILDING_OBSTRUCT_4 = 27;
	public const int GID_BUILDING_OBSTRUCT_5 = 28;
	public const int GID_BUILDING_OBSTRUCT_6 = 29;

	// 建筑类型（DBBuilding.Type）
	public const int TYPE_BUILDING_HEADQUARTERS = 1;
	public const int TYPE_BUILDING_DEFENSES = 4;
	public const int TYPE_BUILDING_TRAP = 5;

	// 聊天类型，其他值为公共聊天
	public const int CHAT_TYPE_PRIVATE = 1;
	public const int CHAT_TYPE_UNION = 2;

	// 英雄状态
	public const int HEROS_STATE_DEFEND = 1;

	// 成就 gid
	public const int EVT_ACH_GID_BUILDING = 1;
	public const int EVT_ACH_GID_GAIN_STAR = 2;
	public const int EVT_ACH_GID_BUILDING_UPGRADE = 3;
	public const int EVT_ACH_GID_GET_GOLD = 4;
	/// <summary>
	/// There is no achievement gid 5; the numbering jumps from 4 to 6.
	/// </summary>
	public const int EVT_ACH_GID_GET_OIL = 6;
	public const int EVT_ACH_GID_USE_MAGIC = 7;
	public const int EVT_ACH_GID_GET_CUP = 8;
	public const int EVT_ACH_GID_ATTACK_BUILDING_NUM = 9;
	public const int EVT_ACH_GID_SUCC_ATTACK_TIMES = 10;
	public const int EVT_ACH_GID_SUCC_DEFENSE_TIMES = 11;
	public const int EVT_ACH_GID_NONBUILDING_NUM = 12;
	public const int EVT_ACH_GID_LEARN_SKILL = 13;
	/// <summary>
	/// Achievement gids run from 1 to 14 and daily-task gids start at 101, so the two sets do not
	/// overlap.
	/// </summary>
	public const int EVT_ACH_GID_CIRCLE_FRIEND = 14;

	// 每日任务 gid
	public const int EVT_TASK_DEFENSE_GID_SHIP = 101;
	public const int EVT_TASK_GID_ROB_ISLANDS = 102;
	public const int EVT_TASK_GID_ROB_OTHERS = 103;
	public const int EVT_TASK_GID_PET = 104;
	public const int EVT_TASK_GID_DAILY = 105;
}
