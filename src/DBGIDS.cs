/// <summary>
/// gid 列表。
/// Ships：每日清零计数的舰船 gid（DBPrefsTask）。
/// buildingGrids：可建造的建筑 gid（DBUtl.isCanCreateBuilding），每个都要有 1 级的 DBCFBuilding 配置。
/// </summary>
public static class DBGIDS {
	/// <summary>
	/// Ten gids, 1001 to 1010 in order, in a range apart from the building gids 1 to 29.
	/// </summary>
	public static int[] Ships = { 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010 };

	/// <summary>
	/// Eight gids. Gids 1, 6, 7, 10 to 13, 15, 16 and 18 to 29 are left out.
	/// </summary>
	public static int[] buildingGrids = {
		DBConstDefine.GID_BUILDING_TECHNOLOGICAL_CENTRE,
		DBConstDefine.GID_BUILDING_ARSENAL,
		DBConstDefine.GID_BUILDING_RES_OIL,
		DBConstDefine.GID_BUILDING_RES_GOLD,
		DBConstDefine.GID_BUILDING_GOLD_STORE,
		DBConstDefine.GID_BUILDING_OIL_STORE,
		DBConstDefine.GID_BUILDING_DEFENSE_CANNON,
		DBConstDefine.GID_BUILDING_TRAP_MINE,
	};
}
