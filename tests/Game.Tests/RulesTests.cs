/*
 * Loads the starting island from npc/0.npc under streamingAssets through the B2 reader and
 * DBIsland.parse, then builds it with SIsland.self.init. It checks DBUtl's game rules against
 * those buildings and the config tables: storage and loot, builders, army and tech, the shop,
 * tasks and achievements, the chat limits, battle renown, saving, alliance bonuses and prefs.
 * load() resets the GlVar flags that DBUtl reads, so modes set in one test do not carry into the
 * next; b(gid) returns the first on-screen building or defence with that gid.
 */
using System.Collections;
using System.IO;
using System.Linq;
using BIO2;
using ServiceClientBuilder;
using UnityEngine;
using Xunit;

/// <summary>The game's rules on the starting island npc/0 (HQ, gold mine, oil well, one store each, arsenal, tech centre, cannon, mortar, mine, walls; gold 1500, oil 1200).</summary>
public class RulesTests {
	static DBIsland load() {
		Scene.start();
		GlVar.isTasteMode = false;
		GlVar.isEditNPC = false;
		GlVar.FAEventCfg = new Hashtable();
		GlVar.userInfor = DBUser.instance(1, 1);
		GlVar.islandInfor = DBIsland.parse((Hashtable)B2InputStream.readObject(new MemoryStream(File.ReadAllBytes(Application.streamingAssetsPath + "/npc/0.npc"))));
		SIsland.self.init(GlVar.islandInfor, () => { }, FBattle.Type.none);
		return GlVar.islandInfor;
	}

	/// <summary>
	/// Looks at buildings first and then defenses; First throws if no building has that gid.
	/// </summary>
	static SBuilding b(int gid) {
		return new[] { SIsland.self.buildings, SIsland.self.defenses }.SelectMany(l => l.Cast<SBuilding>()).First(x => x.gid == gid);
	}

	[Fact]
	public void ResourcesAreStoredSharedAndRobbed() {
		DBIsland island = load();
		int g, o;
		DBUtl.maxStoreRes(island, out g, out o);
		Assert.Equal(new[] { 2500, 2500 }, new[] { g, o }); // 1500 per store + 1000
		SBuildingResStore gs = (SBuildingResStore)b(8), os = (SBuildingResStore)b(9);
		SBuildingRes mine = (SBuildingRes)b(5);
		// The island's 1500 gold and 1200 oil sit in its one store of each.
		Assert.Equal(new[] { 1500, 1200 }, new[] { gs.storedRes, os.storedRes });
		Assert.True(DBUtl.isResEnough("g", 1500));
		Assert.False(DBUtl.isResEnough("o", 1201));
		// diffRes is stock minus cost: 1200 - 1300 = -100.
		Assert.Equal(-100, DBUtl.diffRes("o", 1300));

		mine.featureData.resProc = 100;
		// totalGold adds the mine's unclaimed 100 to the 1500 stored; the oil total is unchanged.
		Assert.Equal(1600, DBUtl.totalGold(SIsland.self.data));
		Assert.Equal(1200, DBUtl.totalOil(SIsland.self.data));
		// store capped at 198000 then 20 %, mine 50 %, times 110 % against a target one level up
		gs.storedRes = 300000;
		float offset;
		DBIsland target = new DBIsland();
		target.layoutOfDock[1] = new DBIslandGridCell() { gid = 1, lev = 2 };
		DBUtl.robMaxRes(island, target, out offset, out g, out o);
		Assert.Equal(1.1f, offset);
		// Gold: min(300000, 198000) * 20 % = 39600, plus mine 100 * 50 % = 50, gives 39650 * 1.1 =
		// 43615; oil: 1200 * 20 % = 240 * 1.1 = 264.
		Assert.Equal(new[] { 43615, 264 }, new[] { g, o });

		// HQ takes 1000 of each; 1001 gold shared by level (1:1), the last one gets the rest
		DBUtl.DistributResBattle(2001, 1100);
		Assert.Equal(new[] { 1000, 1000 }, new[] { SIsland.self.headquarters.storeGold, SIsland.self.headquarters.storeOil });
		bool mineLast = SIsland.self.buildings.IndexOf(mine) > SIsland.self.buildings.IndexOf(gs);
		// Which of the mine and the store gets 501 depends on their order in buildings, because
		// the last one takes the remainder of 1001.
		Assert.Equal(new long[] { mineLast ? 501 : 500, mineLast ? 500 : 501 }, new long[] { mine.featureData.resProc, gs.storedRes });
		// The 100 oil left after the HQ's 1000 is split between the oil store and b(4).
		Assert.Equal(100, os.storedRes + ((SBuildingRes)b(4)).featureData.resProc);

		// a second gold store (level 2, 3000): stores fill in list order, the excess is dropped
		island.layoutOfDock[977] = new DBIslandGridCell() { gIndex = 977, gid = 8, bid = 20, lev = 2 };
		// init runs again so that the new cell becomes an SBuildingResStore on screen.
		SIsland.self.init(island, () => { }, FBattle.Type.none);
		SBuildingResStore[] stores = SIsland.self.buildings.OfType<SBuildingResStore>().Where(s => s.gid == 8).ToArray();
		SIsland.self.data.gold = 4000;
		DBUtl.DistributRes();
		// 4000 fills the first store up to its MaxStoredGold, and the rest goes to the second.
		Assert.Equal(new[] { stores[0].attr.MaxStoredGold, 4000 - stores[0].attr.MaxStoredGold }, stores.Select(s => s.storedRes));
		SIsland.self.data.gold = 9000;
		DBUtl.DistributRes();
		// 9000 is more than both stores hold: 1500 + 3000 = 4500 is kept and the excess is
		// dropped.
		Assert.Equal(4500, stores[0].storedRes + stores[1].storedRes);
	}

	[Fact]
	public void BuildersArmyTechAndSkillsFollowTheTables() {
		DBIsland island = load();
		// HQ level 1 allows 2 gold stores (1 built) and 1 cannon, mine (built)
		Assert.Equal(1, DBUtl.getFreeBuilders());
		Assert.True(DBUtl.isCanCreateBuilding());
		Assert.True(DBUtl.isCanCreateBuilding(2));
		Assert.False(DBUtl.isCanCreateBuilding(DBConstDefine.TYPE_BUILDING_DEFENSES));
		Assert.Equal(25, DBUtl.getHeadLevOpenWalls());
		// An upgrading b(14) takes the only free builder, so nothing can be built.
		b(14).isUpgrade = true;
		Assert.Equal(0, DBUtl.getFreeBuilders());
		Assert.False(DBUtl.isCanCreateBuilding());

		SBuilding arsenal = b(3);
		island.ships.Add(new DBIslandUnit() { type = 1000, gid = 1001, bid = arsenal.data.bid, num = 4 });
		island.TechCenterFeature.techMapShip[1009] = 2;
		island.TechCenterFeature.techMapShip[1010] = 5;
		// gid:num:lev:lock; 1010 needs arsenal level 2, tech level 5 has no unit row
		Assert.Equal("1001:4:1:False 1009:0:2:False 1010:0:1:True", string.Join(" ", DBUtl.getCfgShips(arsenal).Cast<DBIslandUnit>().Select(u => u.gid + ":" + u.num + ":" + u.lev + ":" + u.isLock)));
		Assert.Equal(new[] { 13, 14 }, DBUtl.getCfgDefenses(arsenal).Cast<DBIslandUnit>().Where(u => !u.isLock).Select(u => u.gid).OrderBy(x => x));
		Assert.Equal(2, DBUtl.shipTechLev(1009, true));
		Assert.Equal(2, DBUtl.shipTechLev(1010, true)); // capped by the unit's max level
		SIsland.self.techCenter = null; // defence reads the island on screen
		Assert.Equal(1, DBUtl.shipTechLev(1009, false));

		// tech list: level-1 rows sorted, type 1002 and 1017/1018 left out
		ArrayList saved = DBCFWarUnitData.datas, rows = new ArrayList();
		// Four level-1 rows are put first: 1018 and 1017 are dropped by gid, 1020 by its type
		// 1002, and 1005 is kept and sorted into place.
		foreach (int gid in new[] { 1018, 1017, 1020, 1005 }) rows.Add(new DBWarUnit() { GID = gid, Lev = 1, Type = gid == 1020 ? 1002 : 1000 });
		rows.AddRange(saved);
		DBCFWarUnit.init(rows);
		Assert.Equal(new[] { 1001, 1005, 1009, 1010 }, DBUtl.getCfgTech().Cast<DBWarUnit>().Select(u => u.GID));
		// The saved table is restored so that later calls see the loaded data.
		DBCFWarUnit.init(saved);

		Assert.Equal(new[] { 1 }, DBUtl.getCfgGoodsByType(1).Cast<DBShop>().Select(s => s.ID));
		GlVar.isEditNPC = true;
		// NPC editing also lists goods that the normal list leaves out.
		Assert.Equal(new[] { 1, 2 }, DBUtl.getCfgGoodsByType(1).Cast<DBShop>().Select(s => s.ID));
		GlVar.isEditNPC = false;

		Assert.True(DBUtl.isCanBuySkill()); // air raid: 1 allowed, 0 bought
		island.skills[3000] = Utl.int2Bio(1);
		Assert.False(DBUtl.isCanBuySkill());
		Assert.Equal(new[] { 1, 2, 1 }, new[] { DBUtl.getSkillLev(3000, 2), DBUtl.getSkillLev(3000, 3), DBUtl.getSkillLev(3002, 1) });
	}

	[Fact]
	public void ShopOffersBuildersChestsGemsAndResourcesWithTheEventDiscount() {
		load();
		System.Func<string> offers = () => string.Join(" ", DBUtl.getResGoods().Cast<DBShopRes>().Select(s => s.NameKey + ":" + s.BuyResValue + "/" + s.CostResValue));
		// Offers that show in every case below.
		string fixedOffers = "PetTreasureBox:1/60 10PetTreasureBox:10/490 BuyGem:15/1 BuyMonthGem:2000/20 ";
		// capacity 2500 each; gold 1500: 10 % and fill (50 % would overflow); oil 1200: 10 %, 50 % and fill
		Assert.Equal("BuilderQueue:1/250 " + fixedOffers + "GoldGoods1:250/2 GoldGoods3:1000/5 OilGoods1:250/2 OilGoods2:1250/6 OilGoods3:1300/6", offers());
		GlVar.FAEventCfg["isActive"] = true;
		GlVar.FAEventCfg["resCostReduce"] = 20;
		// With resCostReduce 20 the resource prices drop by 20 % and are truncated: 2 to 1.6 to 1,
		// 5 to 4, 6 to 4.8 to 4.
		Assert.Equal("BuilderQueue:1/250 " + fixedOffers + "GoldGoods1:250/1 GoldGoods3:1000/4 OilGoods1:250/1 OilGoods2:1250/4 OilGoods3:1300/4", offers());
		GlVar.FAEventCfg.Clear();
		// maxOrderNum 4 raises the builder price to 2000, a full 2500 oil leaves no oil offers,
		// and gold 2250 leaves 250 of room.
		GlVar.userInfor.maxOrderNum = 4;
		GlVar.islandInfor.gold = 2250; // 10 % would just fill it: only the fill offer
		GlVar.islandInfor.oil = 2500;
		Assert.Equal("BuilderQueue:1/2000 " + fixedOffers + "GoldGoods3:250/2", offers());
		GlVar.userInfor.maxOrderNum = 5;
		// At maxOrderNum 5 no builder queue is offered.
		Assert.Equal(fixedOffers + "GoldGoods3:250/2", offers());
	}

	[Fact]
	public void DailyTasksAchievementsAwardsAndNpcLoot() {
		DBIsland island = load();
		// Each task prints currValue, then f if finished, + if its prize can be taken, and -
		// otherwise.
		System.Func<string> tasks = () => string.Join(" ", DBUtl.getTasks().Cast<DBAcheveData>().Select(t => t.currValue + (t.isFinished ? "f" : t.canAcceptPrize ? "+" : "-")));
		Assert.False(DBUtl.hadCanAcceptPrizeTask());
		DBPrefsTask.addShip(1001, 3);
		DBPrefsTask.addRobShipTimes(1);
		GlVar.userInfor.taskDaily["203"] = true;
		// ships 3/3, rob islands 1/2, rob players claimed, pet 0/1: the daily summary waits
		Assert.Equal("3+ 1- 0f 0- 0-", tasks());
		Assert.True(DBUtl.hadCanAcceptPrizeTask());
		DBPrefsTask.addRobShipTimes(1);
		DBPrefsTask.addStrengthenPetTimes(1);
		// With all four done the daily summary reaches 4 and can be claimed.
		Assert.Equal("3+ 2+ 0f 1+ 4+", tasks());

		GlVar.achievements.Clear();
		GlVar.achievements.Add(new NAchievement() { gid = 4, localId = 1, isDraw = true, val = 1500 }); // next step: 1000 gold
		GlVar.achievements.Add(new NAchievement() { localId = 11 }); // a gold store built
		GlVar.achievements.Add(new NAchievement() { localId = 21 }); // 3 stars, 2 won
		GlVar.achievements.Add(new NAchievement() { gid = 4, localId = 3, isDraw = true }); // end of the chain
		GlVar.userInfor.npcsStars[1] = 2;
		// The drawn step 1 shows as its next step 2, and the drawn end of the chain shows nothing.
		Assert.Equal("11+ 2+ 21-", string.Join(" ", DBUtl.getAchievements().Cast<DBAcheveData>().Select(a => a.content.localId + (a.canAcceptPrize ? "+" : "-"))));
		Assert.True(DBUtl.hadRewardAchievement());
		// Removing the first two leaves only achievements whose prize cannot be taken.
		GlVar.achievements.RemoveRange(0, 2);
		Assert.False(DBUtl.hadRewardAchievement());

		island.TechCenterFeature.techMapShip[1009] = 2;
		DBUtl.awardsActivity(new DBActivity() { GoldAward = 100, OilAward = 50, GemAward = 7, ShipIDAward = 1009, ShipNumAward = 2, BuilderAward = 1, Skill1Award = 2 });
		// Gold 1500 + 100 and oil 1200 + 50; the ships come at the tech level 2 set above and are
		// placed at the arsenal b(3).
		Assert.Equal(new long[] { 1600, 1250, 7, 2, 2 }, new long[] { island.gold, island.oil, GlVar.userInfor.crystal, GlVar.userInfor.maxOrderNum, Utl.bio2Int((byte[])island.skills[3000]) });
		DBIslandUnit ship = (DBIslandUnit)island.ships[island.ships.Count - 1];
		Assert.Equal(new[] { 1009, 2, b(3).data.bid, 2 }, new[] { ship.gid, ship.num, ship.bid, ship.lev });

		int g, o;
		GlVar.userInfor.npcsGoldRes[1] = 300L;
		GlVar.userInfor.npcsOilRes[1] = 800L;
		DBUtl.getNpcRobRes(out g, out o, 1); // 1000/500 in the table
		// What was already taken is subtracted from the table values: 1000 - 300 = 700, and 500 -
		// 800 is floored at 0.
		Assert.Equal(new[] { 700, 0 }, new[] { g, o });
		// An npc id that is not in the table gives nothing.
		DBUtl.getNpcRobRes(out g, out o, 99);
		Assert.Equal(new[] { 0, 0 }, new[] { g, o });
	}

	[Fact]
	public void ChatKeeps30PerChannelAndBillboardsTheLastFourOfABatch() {
		GlVar.clean();
		ArrayList batch = new ArrayList();
		// 32 public messages and one private: the public channel keeps the newest 30, m2 to m31.
		for (int i = 0; i < 32; i++) batch.Add(new NChat() { fromPName = "A", toPName = "", content = "m" + i });
		batch.Add(new NChat() { fromPName = "A", toPName = "B", content = "hi", type = DBConstDefine.CHAT_TYPE_PRIVATE });
		DBUtl.addChat(batch);
		Assert.Equal(30, GlVar.chatPublic.Count);
		Assert.Equal("m2", ((DBChatMsg)GlVar.chatPublic[0]).msg);
		Assert.Single(GlVar.chatPrivate);
		// Billboard lines are the last four of the batch, with the name colored by [00ff00]...[-];
		// a private line shows A->B.
		Assert.Equal(new[] { "[00ff00]A: [-]m29", "[00ff00]A: [-]m30", "[00ff00]A: [-]m31", "[00ff00]A->B[-]hi" }, GlVar.billboards);
	}

	[Fact]
	public void RecordsBattleResultsAllianceAndFiles() {
		load();
		DBBattleResult r = new DBBattleResult();
		Assert.Equal(0L, r.totalRobGold);
		GlVar.userInfor.swz = 1200;
		GlVar.targetUser = new DBUser() { swz = 1000 };
		Cfg.self.isNetwork = true;
		r.stars = 3; // cups against the target (see DBUtlTests): 1214 - 1200, 990 - 1000
		Assert.Equal(new[] { 14, -10 }, new[] { r.attackRenown, r.defenseRenown });
		r.stars = 0;
		// With 0 stars: 1200 + 60 * (0 - 0.7597) = 1154.4, truncated to 1154, gives -46; the
		// defender gets 1030 - 1000 = 30.
		Assert.Equal(new[] { -46, 30 }, new[] { r.attackRenown, r.defenseRenown });
		GlVar.isTasteMode = true; // offline: against itself, 1200 - 60 * 0.5 and 1200 + 40 * 0.5
		Assert.Equal(new[] { -30, 20 }, new[] { r.attackRenown, r.defenseRenown });
		FBattle.self.type = FBattle.Type.pve;
		// pve battles give no renown.
		Assert.Equal(new[] { 0, 0 }, new[] { r.attackRenown, r.defenseRenown });
		r.addBlastBuildings(b(8));
		// blastBuildings keeps bid and gid in parallel lists.
		Assert.Equal(new object[] { b(8).data.bid, 8 }, new[] { r.blastBuildings.bcids[0], r.blastBuildings.bgids[0] });

		// taste mode saves the user and island; otherwise nothing is written
		DBUser u = DBUser.instance(7, 3);
		u.heroPatchs[1] = new DBHeroPatch() { gid = 1, num = 2 };
		u.npcsGoldRes[1] = 300L;
		DBUtl.saveUser(u);
		DBUtl.saveIsland(GlVar.islandInfor);
		Assert.Equal(new[] { 7, 3, 2 }, new[] { DBUtl.getUser().uid, DBUtl.getUser().guid_step, ((DBHeroPatch)DBUtl.getUser().heroPatchs[1]).num });
		Assert.Equal(300L, MapEx.getLong(DBUtl.getUser().npcsGoldRes, 1));
		Assert.Equal("Island", DBUtl.getIsland().name);
		GlVar.isTasteMode = false;
		// Outside taste mode saveUser writes nothing, so once user.b is deleted getUser returns
		// null.
		File.Delete(Utl.dataPath("user.b"));
		DBUtl.saveUser(u);
		Assert.Null(DBUtl.getUser());

		DBBuildingFeatureArsenal fa = DBBuildingFeatureArsenal.parse(new Hashtable());
		Assert.Empty(fa.creatingShips);
		// Parsing an empty map stamps beginTime with the current time.
		Assert.InRange(DBBuildingFeatureRes.parse(new Hashtable()).beginTime, Utl.nowMS() - 1000, Utl.nowMS());
		DBBuildingFeatureTech ft = DBBuildingFeatureTech.parse(new Hashtable());
		// An empty map still yields entries for 1001, 1009 and 1010, all at level 0.
		Assert.Equal(new[] { 1001, 1009, 1010 }, ft.techMapShip.Keys.Cast<int>().OrderBy(k => k));
		Assert.All(ft.techMapShip.Values.Cast<int>(), v => Assert.Equal(0, v));

		GlVar.setAllianceAdd(new DBAlliance() { id = "c1", addAttack = 3, eachAtt = 5, addHP = 2, eachHP = 10 });
		GlVar.setAllianceTargetAdd(new DBAlliance() { addAttack = 3, eachAtt = 5 });
		// The bonuses are count times value per member, in percent: 3 * 5 = 15 % attack and 2 * 10
		// = 20 % HP, while the target's attack bonus stays 0 here.
		Assert.Equal(new[] { 0.15f, 0.2f, 0f }, new[] { GlVar.allianceAttakcAdd, GlVar.allianceHPAdd, GlVar.allianceAttackAddTarget });
		GlVar.setAlliance(null);
		GlVar.islandInfor.leaveAllianceTime = 0;
		Assert.Equal("", GlVar.getAlliance().id);
		GlVar.setAlliance(null); // leaving the (empty) alliance stamps the time
		Assert.InRange(GlVar.islandInfor.leaveAllianceTime, Utl.nowMS() - 1000, Utl.nowMS());

		// a fight record: deploy, save, read back through WWW on Android
		DBBattle battle = new DBBattle() { beginTime = Utl.nowMS() - 5000 };
		battle.deployArmy(1001, 2, 1000, 6, new Vector3(3, 1, 4));
		NAttackInfo fa0 = battle.attackInfors.Peek();
		// diffTime counts from beginTime, which was set 5000 ms in the past.
		Assert.InRange(fa0.diffTime, 5000, 6000);
		battle.fightAttackInfors.Add(fa0);
		battle.longOfBattle = 7000;
		DBUtl.saveFightData(Utl.dataPath("f.fr"), battle);
		DBBattle back = null;
		// getFightData is a coroutine, so it runs on SIsland's frames and hands the battle to the
		// callback.
		SIsland.self.StartCoroutine(DBUtl.getFightData(Utl.dataPath("f.fr"), o => back = (DBBattle)o));
		Assert.True(Scene.runUntil(() => back != null));
		NAttackInfo a = (NAttackInfo)back.fightAttackInfors[0];
		// The deployed Vector3(3, 1, 4) comes back as x 3 and y 4, its z; the height 1 is not
		// kept.
		Assert.Equal(new object[] { 7000L, fa0.diffTime, 1001, 2, 6, 3f, 4f }, new object[] { back.longOfBattle, a.diffTime, a.gid, a.lvl, a.bcid, a.x, a.y });

		byte[] frame = DBUtl.createMessage(new Hashtable() { { "a", 1 } });
		MemoryStream ms = new MemoryStream(frame);
		int len = B2InputStream.readInt(ms);
		// createMessage puts the body's length in an int before it, so the length equals the bytes
		// left after that int.
		Assert.Equal(frame.Length - ms.Position, len);
		Assert.Equal(1, ((Hashtable)B2InputStream.readObject(ms))["a"]);
	}

	[Fact]
	public void SettingsPrefsLoginDayAndUtilities() {
		Scene.start();
		Cfg cfg = Cfg.self;
		GlVar.isTasteMode = false;
		cfg.isNetwork = true;
		Assert.Equal("127.0.0.1", cfg.gateHost);
		Assert.True(cfg.isNetwork);
		cfg.netType = Cfg.NetWorkType.本地;
		// The 本地 net type turns networking off.
		Assert.False(cfg.isNetwork);
		cfg.isWelratro = true;
		// isWelratro switches netType to FAhost and leaves a non-empty gate host.
		Assert.NotEmpty(cfg.gateHost);
		Assert.Equal(Cfg.NetWorkType.FAhost, cfg.netType);
		iPhoneSettings.generation = iPhoneGeneration.iPhone4;
		// On an iPhone4 showAllEffect is off.
		Assert.False(cfg.showAllEffect);
		iPhoneSettings.generation = iPhoneGeneration.Unknown;

		GlVar.userInfor = null;
		Assert.True(DBPrefs.getMusicSwitch());
		DBPrefs.setMusicSwitch(false);
		Assert.False(DBPrefs.getMusicSwitch());
		Application.systemLanguage = SystemLanguage.Vietnamese;
		// A Vietnamese system language gives Vietnamese and also clears isWelratro.
		Assert.Equal("Vietnamese", DBPrefs.getLangauge());
		Assert.False(cfg.isWelratro);
		Application.systemLanguage = SystemLanguage.English;
		Assert.Equal("English", DBPrefs.getLangauge());
		DBPrefs.setLangauge("Japanese");
		Assert.Equal("Japanese", DBPrefs.getLangauge());
		DBPrefs.setInt("k", 5);
		GlVar.userInfor = DBUser.instance(7, 1);
		DBPrefs.setInt("k", 6);
		// With no user the key is stored as given; once the user has uid 7 it gets a 7_ prefix.
		Assert.Equal(new[] { 5, 6 }, new[] { PlayerPrefs.GetInt("k", 0), PlayerPrefs.GetInt("7_k", 0) });

		string today = Utl.nowMS().ToString();
		DBPrefsTask.addShip(1001, 3);
		DBPrefsTask.setLoginDate(today); // first login: a new day
		// A new day clears the daily counters, so the 3 ships recorded before it are gone.
		Assert.Equal(0, DBPrefsTask.getShipNum(1001));
		Assert.Equal(new[] { System.DateTime.UtcNow.Year, System.DateTime.UtcNow.Year }, new[] { Utl.now().Year, DBPrefsTask.getLoginDate().Year });
		DBPrefsTask.addShip(1001, 3);
		DBPrefsTask.addRobPlayerTimes(1);
		DBPrefsTask.setLoginDate(today);
		// Logging in again on the same day keeps the counters.
		Assert.Equal(new[] { 3, 1 }, new[] { DBPrefsTask.getShipNum(1001), DBPrefsTask.getRobPlayerTimes() });
		DBPrefsTask.setLoginDate((Utl.nowMS() - 86400000L).ToString());
		DBPrefsTask.setLoginDate(today);
		// Setting yesterday and then today counts as a new day and clears them.
		Assert.Equal(new[] { 0, 0 }, new[] { DBPrefsTask.getShipNum(1001), DBPrefsTask.getRobPlayerTimes() });

		// Nine target offsets from the origin, taken as (x, y) pairs: (0,0), (0,1), (1,1) and so
		// on, one for each direction name below.
		int[] xy = { 0, 0, 0, 1, 1, 1, 1, 0, 1, -1, 0, -1, -1, -1, -1, 0, -1, 1 };
		Assert.Equal("stay forward rightForward right rightBack back leftBack left leftForward",
			string.Join(" ", Enumerable.Range(0, 9).Select(i => Utl.getMoveDirection(new Vector2(0, 0), new Vector2(xy[2 * i], xy[2 * i + 1])))));
		// getStringLen counts 中 as 2 and getStringLen2 counts it as 3.
		Assert.Equal(new[] { 3, 4 }, new[] { Utl.getStringLen("a中"), Utl.getStringLen2("a中") });
		// The second search string c has no replacement, so c is left as it is.
		Assert.Equal("a+b+c", Utl.StrReplace("a-b-c", new[] { "-", "c" }, new[] { "+" }));
		// Values come out ordered by their keys, 0, 2 and 5.
		Assert.Equal(new[] { "a", "b", "c" }, Utl.sortMapValByKey(new Hashtable() { { 2, "b" }, { 0, "a" }, { 5, "c" } }).Cast<string>());
	}
}
