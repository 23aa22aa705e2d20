/*
 * Client-side request stubs. Every public method forwards its parameters to send, which builds one
 * request table and writes it on the Tcp connection given to the constructor. No method waits for
 * or reads a reply. Parameter names are not sent, only the method name and the values in
 * declaration order. Reordering or inserting a parameter therefore shifts what appears at each
 * position of args.
 */
using System.Collections;
using System.Reflection;

namespace ServiceClientBuilder {
	/// <summary>
	/// 请求分发: 每个方法发一个请求 { "m": 方法名, "args": 参数 (N* 消息转成 toMap()) }.
	/// 参数顺序与 Net.cs 的调用一致; sign 是 Net.sign("on" + 方法名) 的签名.
	/// </summary>
	public class Dispatcher {
		Tcp tcp;

		public Dispatcher (Tcp tcp) {
			this.tcp = tcp;
		}

		/// <summary>
		/// Example: moveBuild(12, 40) produces { "m": "moveBuild", "args": [12, 40] }. A
		/// parameterless call such as heart() sends an empty args list.
		/// </summary>
		void send (string m, params object[] args) {
			ArrayList list = new ArrayList ();
			foreach (object o in args) {
				// An argument whose runtime type has a public method named toMap, such as
				// NAttackInfo, is replaced by the Hashtable that method returns. Strings, numbers
				// and bools have no toMap and go in as they are, and a null argument stays null in
				// args.
				MethodInfo toMap = o == null ? null : o.GetType ().GetMethod ("toMap"); // N* 消息
				// Values keep their boxed types: an int parameter stays int and a long stays long
				// when DBUtl.createMessage encodes them. NAttackInfo.toMap widens its floats to
				// double for the same reason.
				list.Add (toMap == null ? o : toMap.Invoke (o, null));
			}
			Hashtable req = new Hashtable ();
			req ["m"] = m;
			req ["args"] = list;
			// The whole request is encoded by DBUtl.createMessage and handed to tcp.write as a
			// single message.
			tcp.write (DBUtl.createMessage (req));
		}

		/// <summary>
		/// Each stub passes its own name as m, spelling included. Where a sign parameter exists, it
		/// is always the last value in args.
		/// </summary>
		public void loginUserByUid (string uid, string uuid, string pwd, string uname, string chl, string model, string version, int servid) { send ("loginUserByUid", uid, uuid, pwd, uname, chl, model, version, servid); }
		public void loginUPlayer (int pid) { send ("loginUPlayer", pid); }
		/// <summary>
		/// Building calls identify the building by bid. Among these building calls, only
		/// createBuilding and moveBuild carry a target cell pos.
		/// </summary>
		public void createBuilding (int bid, int gid, int pos, string resType, int costRes, int crystal, long costTime, string sign) { send ("createBuilding", bid, gid, pos, resType, costRes, crystal, costTime, sign); }
		public void upBuilding (int bid, string resType, int costRes, int crystal, long costTime, string sign) { send ("upBuilding", bid, resType, costRes, crystal, costTime, sign); }
		public void finishBuild (int bid, int crystal, string sign) { send ("finishBuild", bid, crystal, sign); }
		public void moveBuild (int bid, int pos) { send ("moveBuild", bid, pos); }
		public void harvestRes (int bid, string resType, int resNum, string sign) { send ("harvestRes", bid, resType, resNum, sign); }
		public void produceArmy (int bid, int gid, int num, string resType, int costRes, int crystal, string sign) { send ("produceArmy", bid, gid, num, resType, costRes, crystal, sign); }
		/// <summary>
		/// The two finish calls differ only by the crystal value inserted before the list, which
		/// shifts list and sign one position later.
		/// </summary>
		public void finishProduceArmy (int bid, NProductes list, string sign) { send ("finishProduceArmy", bid, list, sign); }
		public void fastFinishProduceArmy (int bid, int crystal, NProductes list, string sign) { send ("fastFinishProduceArmy", bid, crystal, list, sign); }
		/// <summary>
		/// pveResult and pveAttackInfo put an NPC id first, and pveFightSpoils sends only that id.
		/// </summary>
		public void pveResult (int curNpcID, int gold, int oil, NNPCBeFighteds npcs, string sign) { send ("pveResult", curNpcID, gold, oil, npcs, sign); }
		public void upTechnolgy (int bid, int gid, string resType, int cost, int crystal, int costTimeM, string sign) { send ("upTechnolgy", bid, gid, resType, cost, crystal, costTimeM, sign); }
		public void finishUpTech (int bid, int gid, int crystal, string sign) { send ("finishUpTech", bid, gid, crystal, sign); }
		public void findBeAttactPlayer (string resType, int cost, int gem, string sign) { send ("findBeAttactPlayer", resType, cost, gem, sign); }
		/// <summary>
		/// beginAttact carries no sign. endAttact's thirteen values must keep this exact order: the
		/// eight scalar scores and resource amounts, then attInfor, blast, the two death records,
		/// and sign last.
		/// </summary>
		public void beginAttact (int maxAttMailId, bool isHitBack, NHeros beHeros) { send ("beginAttact", maxAttMailId, isHitBack, beHeros); }
		public void endAttact (int attackID, int stars, int renown, int defensRenown, int gold, int oil, int maxGold, int maxOil, NAttackInfos attInfor, NBuildBlast blast, NAttackInfos deathsOffense, NAttackInfos deathsDefense, string sign) { send ("endAttact", attackID, stars, renown, defensRenown, gold, oil, maxGold, maxOil, attInfor, blast, deathsOffense, deathsDefense, sign); }
		/// <summary>
		/// attactInfos sends the same three record kinds as endAttact for an attack id, without
		/// scores, resources or sign.
		/// </summary>
		public void attactInfos (int attackID, NAttackInfos info, NAttackInfos deathsOffense, NAttackInfos deathsDefense) { send ("attactInfos", attackID, info, deathsOffense, deathsDefense); }
		/// <summary>
		/// The parameterless calls (goHome, getAttMails, downLine, heart, randomPlayerName and
		/// getAchievements) differ on the wire only by m.
		/// </summary>
		public void goHome () { send ("goHome"); }
		public void buyRes (string resType, int val, int crystal, string sign) { send ("buyRes", resType, val, crystal, sign); }
		public void pveAttackInfo (int npcId, NAttackInfos info) { send ("pveAttackInfo", npcId, info); }
		public void getAttMails () { send ("getAttMails"); }
		/// <summary>
		/// Replay and hit-back take the string mcid, while readNMail takes an int mid.
		/// </summary>
		public void replayAttMail (string mcid) { send ("replayAttMail", mcid); }
		public void repairTrap (int bid, string resType, int resCost, int crystal, string sign) { send ("repairTrap", bid, resType, resCost, crystal, sign); }
		public void hitBack (string mcid) { send ("hitBack", mcid); }
		public void downLine () { send ("downLine"); }
		public void heart () { send ("heart"); }
		/// <summary>
		/// removeBuild and removeObst send a cost pair first and a getResType/getResV (getResVal)
		/// pair afterwards, separated by gems and time.
		/// </summary>
		public void removeBuild (int bid, string resType, int resCost, int gems, long time, string getResType, int getResV, string sign) { send ("removeBuild", bid, resType, resCost, gems, time, getResType, getResV, sign); }
		public void buyCrystalForOpenness (int gem, string sign) { send ("buyCrystalForOpenness", gem, sign); }
		public void guidNewPlayer (int step) { send ("guidNewPlayer", step); }
		public void randomPlayerName () { send ("randomPlayerName"); }
		public void setPlayerName (string name) { send ("setPlayerName", name); }
		public void sendChat (NChat msg) { send ("sendChat", msg); }
		public void buyOrder (int gems, string sign) { send ("buyOrder", gems, sign); }
		public void finishGuid (int step) { send ("finishGuid", step); }
		public void addExp (int addVal, string sign) { send ("addExp", addVal, sign); }
		public void finishRemoveBuild (int bid, int gem, string sign) { send ("finishRemoveBuild", bid, gem, sign); }
		/// <summary>
		/// Obstacle and wall calls use ocid where building calls use bid; addObst is the exception
		/// and passes bid.
		/// </summary>
		public void addObst (int bid, int gid, int pos, string sign) { send ("addObst", bid, gid, pos, sign); }
		public void getAchievements () { send ("getAchievements"); }
		public void achievementReward (int id, int nextID, NRewards rewards) { send ("achievementReward", id, nextID, rewards); }
		public void buySpell (string resType, int cost, int gem, int gid, string sign) { send ("buySpell", resType, cost, gem, gid, sign); }
		public void sendMail (NMail mail) { send ("sendMail", mail); }
		public void readNMail (int mid) { send ("readNMail", mid); }
		public void getNRankUse (int page) { send ("getNRankUse", page); }
		public void addObstWall (int ocid, int gid, int pos, string resType, int costVal, int gem, long ms, string sign) { send ("addObstWall", ocid, gid, pos, resType, costVal, gem, ms, sign); }
		/// <summary>
		/// upObstWall takes an NInts list of ocids instead of a single id, and that list goes
		/// through the same toMap check as any other argument.
		/// </summary>
		public void upObstWall (NInts ocids, string resType, int costVal, int gem, string sign) { send ("upObstWall", ocids, resType, costVal, gem, sign); }
		public void removeObst (int ocid, string resType, int costVal, int gem, long ms, string getResType, int getResVal, string sign) { send ("removeObst", ocid, resType, costVal, gem, ms, getResType, getResVal, sign); }
		public void finishRemoveObst (int ocid, int gem, string sign) { send ("finishRemoveObst", ocid, gem, sign); }
		public void moveObst (int ocid, int pos) { send ("moveObst", ocid, pos); }
		public void viewPlayer (int pid) { send ("viewPlayer", pid); }
		public void buyShield (int gem, long addTime, string sign) { send ("buyShield", gem, addTime, sign); }
		public void rewardDay (NRewards list, string sign) { send ("rewardDay", list, sign); }
		public void rewardFirstPay (NRewards list, string sign) { send ("rewardFirstPay", list, sign); }
		public void buyHero (int gid, int gem, string sign) { send ("buyHero", gid, gem, sign); }
		public void liveHero (int hgid, int gem, string sign) { send ("liveHero", hgid, gem, sign); }
		/// <summary>
		/// deadHero is the only hero call that has neither gem nor sign.
		/// </summary>
		public void deadHero (int hgid) { send ("deadHero", hgid); }
		public void addHeroEnergy (int hgid, int egid, int costGold, int costOil, int gem, string sign) { send ("addHeroEnergy", hgid, egid, costGold, costOil, gem, sign); }
		public void pveFightSpoils (int npcId) { send ("pveFightSpoils", npcId); }
		public void openTreasureBox (int gem, int times, string sign) { send ("openTreasureBox", gem, times, sign); }
		/// <summary>
		/// createOrderPayMoney, loginQH360, cmRegist and cmRegistFast send only strings and no
		/// sign.
		/// </summary>
		public void createOrderPayMoney (string productUni, string phoneInfo) { send ("createOrderPayMoney", productUni, phoneInfo); }
		public void loginQH360 (string code) { send ("loginQH360", code); }
		public void dayTasksReward (int localID, NRewards rewards) { send ("dayTasksReward", localID, rewards); }
		public void getNRankUsersByAll (int page) { send ("getNRankUsersByAll", page); }
		/// <summary>
		/// Clan calls address a clan by its string cid and members by int pid. creatClan carries
		/// cost and gem but no sign.
		/// </summary>
		public void creatClan (int icon, string name, string desc, string resType, int cost, int gem) { send ("creatClan", icon, name, desc, resType, cost, gem); }
		public void searchClan (string name) { send ("searchClan", name); }
		public void joinInClan (string cid) { send ("joinInClan", cid); }
		public void getNRankClan (int page) { send ("getNRankClan", page); }
		public void getNRankClanByAll (int page) { send ("getNRankClanByAll", page); }
		public void exitClan (string cid) { send ("exitClan", cid); }
		public void changeClan (string desc) { send ("changeClan", desc); }
		public void seeClan (string cid) { send ("seeClan", cid); }
		public void acceptJoinIn (string cid, int pid) { send ("acceptJoinIn", cid, pid); }
		public void refuseJoinIn (string cid, int pid) { send ("refuseJoinIn", cid, pid); }
		public void outClanMember (int pid) { send ("outClanMember", pid); }
		public void allotClanPost (int pid, int post) { send ("allotClanPost", pid, post); }
		/// <summary>
		/// The donate calls send the nominal amount, a separate real amount, and gem, with no sign.
		/// </summary>
		public void donateClanGold (int gold, int realGold, int gem) { send ("donateClanGold", gold, realGold, gem); }
		public void donateClanOil (int oil, int realOil, int gem) { send ("donateClanOil", oil, realOil, gem); }
		public void rename (int cost, string name) { send ("rename", cost, name); }
		public void downBuildLvl (int bid, int lev) { send ("downBuildLvl", bid, lev); }
		public void cmRegist (string user, string pwd, string chl) { send ("cmRegist", user, pwd, chl); }
		public void cmRegistFast (string chl) { send ("cmRegistFast", chl); }
		/// <summary>
		/// lootMerchant sends a resource type and value plus sign, the same shape as harvestRes
		/// without a bid.
		/// </summary>
		public void lootMerchant (string resType, int resVal, string sign) { send ("lootMerchant", resType, resVal, sign); }
	}
}
