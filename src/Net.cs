/*
 * Sends the client's game actions to a server through one shared Tcp connection. Static wrappers
 * take the action's arguments, check Cfg.self.isNetwork and forward the arguments to
 * net.dispacher. Many wrappers also attach a token from sign. That token encodes a time value, and
 * sign raises the time when the same action name is signed several times in a row, so back-to-back
 * requests of one kind do not carry equal times. sign's counter and last name are static state
 * that all callers share under one lock. connect and close start and stop that same Tcp instance.
 */
using UnityEngine;
using ServiceClientBuilder;

public class Net
{

		/// <summary>
		/// The single connection used by every wrapper below. connect sets its connected flag and
		/// close stops it.
		/// </summary>
		public static Tcp net = new Tcp ();
		/// <summary>
		/// The name passed to the previous sign call, compared against the next name to decide
		/// whether to raise the time. It starts empty, so the first call takes the reset branch
		/// unless it is also given an empty name.
		/// </summary>
		private static string preFunctionName = string.Empty;
		/// <summary>
		/// How many times in a row the current name has repeated after its first call. The count is
		/// added to the time value and goes back to 0 when the name changes.
		/// </summary>
		private static int fCount = 0;
		private static object signLock = new object ();

		/// <summary>
		/// Sets connected before init and connect run. A second call made while the first attempt
		/// is still under way therefore takes the else branch instead of opening another
		/// connection.
		/// </summary>
		public static void connect ()
		{
				if (!net.connected) {
						net.connected = true;
						net.init (Cfg.self.host, Cfg.self.port);
						net.connect (null);
				} else {
						// The connection is already marked connected, so setup is skipped and the
						// callback is invoked directly with true. Callers get the same completion
						// path either way.
						net.connectCallback (true);
				}
		}

		/// <summary>
		/// Builds the request token: the time from Utl.nowMS, plus an offset when the same name is
		/// signed twice or more in a row, run through EnAndDecryption.encoder. Example: three
		/// consecutive "onAddExp" calls while Utl.nowMS returns 5000 give times 5000, 5001 and
		/// 5002. A following "onBuyRes" call resets the offset and uses 5000 unchanged.
		/// </summary>
		public static string sign (string functionName)
		{
				// One lock object for every caller keeps fCount and preFunctionName consistent
				// across threads.
				lock (signLock) {
						long time = Utl.nowMS ();
						if (preFunctionName == functionName) {
								fCount++;
								// The offset keeps growing while the name repeats, so after n
								// repeats the time is the base value plus n.
								time += fCount;
						} else {
								fCount = 0;
						}
						// Stored after the comparison so that the next call compares against this
						// call's name.
						preFunctionName = functionName;
						return EnAndDecryption.encoder (time.ToString (), "SIGN_KEY_PLACEHOLDER");
				}
		}

		public static void close ()
		{
				net.stop ();
		}

		/// <summary>
		/// Reorders the arguments for loginUserByUid (uid and uuid first, then pwd and uname) and
		/// appends CVersion.version. Login goes out without a sign token.
		/// </summary>
		public static void loginUser (string uname, string pwd, string uid, string uuid, string chl, string model, int servid)
		{
				// The wrappers below open with this check except heart and guidNewPlayer. With
				// networking off, each of these calls returns at once, and nothing is sent or
				// signed.
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.loginUserByUid (uid, uuid, pwd, uname, chl, model, CVersion.version, servid);
		}

		public static void loginPlayer (int pid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.loginUPlayer (pid);
		}

		/// <summary>
		/// The string given to sign names the action. Back-to-back requests with the same name
		/// share sign's offset counter.
		/// </summary>
		public static void createBuilding (int bid, int gid, int pos, string resType, int costRes, int crystal, long costTime)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.createBuilding (bid, gid, pos, resType, costRes, crystal, costTime, sign ("onCreateBuilding"));
		}

		public static void upgradeBuilding (int bid, string resType, int costRes, int crystal, long costTime)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.upBuilding (bid, resType, costRes, crystal, costTime, sign ("onUpBuilding"));
		}

		public static void finishBuild (int bid, int crystal)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.finishBuild (bid, crystal, sign ("onFinishBuild"));
		}

		public static void moveBuild (int bid, int pos)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Moves carry no sign token, unlike creating, upgrading or finishing a building.
				net.dispacher.moveBuild (bid, pos);
		}

		public static void collectRes (int bid, string resType, long resNum)
		{
				if (!Cfg.self.isNetwork)
						return;
				// resNum is cast to int, so amounts outside the int range wrap instead of being
				// rejected.
				net.dispacher.harvestRes (bid, resType, (int)resNum, sign ("onHarvestRes"));
		}

		public static void produceArmy (int bid, int gid, int num, string resType, int costRes, int crystal)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.produceArmy (bid, gid, num, resType, costRes, crystal, sign ("onProduceArmy"));
		}

		public static void finishProduceArmy (int bid, NProductes list)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.finishProduceArmy (bid, list, sign ("onFinishProduceArmy"));
		}

		public static void fastFinishProductArmy (int bid, int crystal, NProductes list)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.fastFinishProduceArmy (bid, crystal, list, sign ("onFastFinishProduceArmy"));
		}

		public static void pveResult (int curNpcID, int gold, int oil, NNPCBeFighteds npcs)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Sends first, then empties the caller's list. The caller's NNPCBeFighteds has
				// lists cleared and set to null, so the caller must not read npcs.lists after this
				// call.
				net.dispacher.pveResult (curNpcID, gold, oil, npcs, sign ("onPveResult"));
				npcs.lists.Clear ();
				npcs.lists = null;
				npcs=null;
		}

		public static void upgradeTech (int bid, int gid, string resType, int cost, int costTimeM, int crystal)
		{
				if (!Cfg.self.isNetwork)
						return;
				// crystal and costTimeM go to upTechnolgy in the reverse of this method's
				// parameter order.
				net.dispacher.upTechnolgy (bid, gid, resType, cost, crystal, costTimeM, sign ("onUpTechnolgy"));
		}

		public static void finishUpTech (int bid, int gid, int crystal)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.finishUpTech (bid, gid, crystal, sign ("onFinishUpTech"));
		}

		public static void findBeAttactPlayer (string resType, int cost, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.findBeAttactPlayer (resType, cost, gem, sign ("onFindBeAttactPlayer"));
		}

		public static void beginAttact (NHeros beHeros, bool isHitBack)
		{
				if (!Cfg.self.isNetwork)
						return;
				// The mail id comes from GlVar.userInfor.maxAttMailId, not from the caller.
				net.dispacher.beginAttact (GlVar.userInfor.maxAttMailId, isHitBack, beHeros);
		}

		public static void endAttack (int attackID, int stars, int renown, int defensRenown, int gold, int oil, int maxGold, int maxOil, NAttackInfos attInfor, NBuildBlast bastBuildings, NAttackInfos deathsOffense, NAttackInfos deathsDefense)
		{
				if (!Cfg.self.isNetwork)
						return;
				// The three NAttackInfos arguments are kept apart: the attack details, the offense
				// deaths and the defense deaths. They go through in that order along with the
				// building blast data.
				net.dispacher.endAttact (attackID, stars, renown, defensRenown, gold, oil, maxGold, maxOil, attInfor, bastBuildings, deathsOffense, deathsDefense, sign ("onEndAttact"));
		}

		public static void attackInfor (int attackID, NAttackInfos attackInfor, NAttackInfos deathsOffense, NAttackInfos deathsDefense)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Sends the same three attack lists as endAttack but without the result numbers or
				// a sign token.
				net.dispacher.attactInfos (attackID, attackInfor, deathsOffense, deathsDefense);
		}

		public static void goHome ()
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.goHome ();
		}

		public static void buyRes (string resType, int val, int crystal)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.buyRes (resType, val, crystal, sign ("onBuyRes"));
		}

		public static void pveAttackInfo (int currNpcID, NAttackInfos attackInfo)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.pveAttackInfo (currNpcID, attackInfo);
		}

		public static void getFightMails ()
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.getAttMails ();
		}

		public static void replayReport (string mcid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.replayAttMail (mcid);
		}

		public static void repairTrap (int bid, string resType, int resCost, int crystal)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.repairTrap (bid, resType, resCost, crystal, sign ("onRepairTrap"));
		}

		public static void hitBack (string mcid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.hitBack (mcid);
		}

		public static void offLine ()
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.downLine ();
		}

		public static void heart ()
		{
				// Checks only that the connection and dispatcher exist, not Cfg.self.isNetwork. It
				// runs even with networking off as long as a dispatcher is present.
				if (net == null || net.dispacher == null)
						return;
				net.dispacher.heart ();
		}

		public static void removeBuilding (int bid, string resType, int resCost, int gems, long time, string getResType, int getResV)
		{
				if (!Cfg.self.isNetwork)
						return;
				// The cost side (resType, resCost, gems, time) and the gain side (getResType,
				// getResV) go in one request.
				net.dispacher.removeBuild (bid, resType, resCost, gems, time, getResType, getResV, sign ("onRemoveBuild"));
		}


		public static void buyCrystalForOpenness (int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.buyCrystalForOpenness (gem, sign ("onBuyCrystalForOpenness"));
		}


		public static void guidNewPlayer (int step)
		{
				// Like heart, this is guarded only by null checks and ignores Cfg.self.isNetwork.
				if (net == null || net.dispacher == null)
						return;
				net.dispacher.guidNewPlayer (step);
		}

		public static void randomName ()
		{
				if (!Cfg.self.isNetwork)
						return;
				// The only wrapper that checks both the networking flag and the presence of the
				// dispatcher.
				if (net == null || net.dispacher == null)
						return;
				net.dispacher.randomPlayerName ();
		}

		public static void setPlayerName (string name)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.setPlayerName (name);
		}

		public static void sendChat (DBChatMsg chatMsg)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Copies four fields of the local chat record into a new NChat. Any other
				// DBChatMsg fields are not sent.
				NChat msg = new NChat ();
				msg.fromPName = chatMsg.uname1;
				msg.toPName = chatMsg.uname2;
				msg.content = chatMsg.msg;
				msg.type = chatMsg.type;
				net.dispacher.sendChat (msg);
		}

		public static void buyOrder (int gems)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.buyOrder (gems, sign ("onBuyOrder"));
		}

		public static void finishGuid (int step)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.finishGuid (step);
		}

		public static void addExp (int addVal)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Zero or negative amounts skip both the green on-screen notice and the request. A
				// positive amount shows the notice before sending.
				if (addVal > 0) {
						NAlertTxt.add ("Exp +" + addVal, Color.green, 1);
						net.dispacher.addExp (addVal, sign ("onAddExp"));
				}
		}

		public static void finishRemoveBuilding (int bid, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.finishRemoveBuild (bid, gem, sign ("onFinishRemoveBuild"));
		}

		public static void addObs (int bid, int gid, int pos)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.addObst (bid, gid, pos, sign ("onAddObst"));
		}

		public static void getAchievements ()
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.getAchievements ();
		}

		public static void achievementReward (int id, int nextID, NRewards rewards)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Achievement rewards are sent without a sign token, unlike the daily and
				// first-pay rewards further down.
				net.dispacher.achievementReward (id, nextID, rewards);
		}

		public static void buySkill (string resType, int cost, int gem, int gid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.buySpell (resType, cost, gem, gid, sign ("onBuySpell"));
		}

		public static void sendMail (NMail mail)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.sendMail (mail);
		}

		public static void readMail (int mid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.readNMail (mid);
		}

		public static void getRanksPlayer (int page)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.getNRankUse (page);
		}

		public static void addWall (int ocid, int gid, int pos, string resType, int costVal, int gem, long ms)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Takes a build duration in ms alongside the cost and gem values, and is signed
				// like building creation.
				net.dispacher.addObstWall (ocid, gid, pos, resType, costVal, gem, ms, sign ("onAddObstWall"));
		}

		/// <summary>
		/// One request covers every id in ocids, with one cost and gem value for the whole group.
		/// </summary>
		public static void upWall (NInts ocids, string resType, int costVal, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.upObstWall (ocids, resType, costVal, gem, sign ("onUpObstWall"));
		}

		public static void rmObs (int ocid, string resType, int costVal, int gem, long ms, string getResType, int getResVal)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Like removeBuilding, the cost and the resource gained travel in one signed
				// request.
				net.dispacher.removeObst (ocid, resType, costVal, gem, ms, getResType, getResVal, sign ("onRemoveObst"));
		}

		public static void finishRmObs (int ocid, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.finishRemoveObst (ocid, gem, sign ("onFinishRemoveObst"));
		}

		public static void moveWallObs (int ocid, int pos)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Wall moves, like building moves, carry no sign token.
				net.dispacher.moveObst (ocid, pos);
		}

		public static void visitPlayer (int pid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.viewPlayer (pid);
		}

		public static void buyProtectTime (int gem, long addTime)
		{
				if (!Cfg.self.isNetwork)
						return;
				// buyProtectTime is sent to the dispatcher as buyShield with the gem cost and the
				// added time.
				net.dispacher.buyShield (gem, addTime, sign ("onBuyShield"));
		}

		public static void rewardDay (NRewards list)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.rewardDay (list, sign ("onRewardDay"));
		}

		public static void rewardFirstPay (NRewards list)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.rewardFirstPay (list, sign ("onRewardFirstPay"));
		}

		public static void buyHero (int gid, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.buyHero (gid, gem, sign ("onBuyHero"));
		}

		public static void renewHero (int hgid, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				// renewHero is sent as liveHero.
				net.dispacher.liveHero (hgid, gem, sign ("onLiveHero"));
		}

		public static void deadHero (int hgid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.deadHero (hgid);
		}

		public static void addHeroEnergy (int hgid, int egid, int costGold, int costOil, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.addHeroEnergy (hgid, egid, costGold, costOil, gem, sign ("onAddHeroEnergy"));
		}

		public static void pveFightSpoils (int ncpid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.pveFightSpoils (ncpid);
		}

		public static void buyTreasureBox (int gem, int times)
		{
				if (!Cfg.self.isNetwork)
						return;
				// buyTreasureBox is sent as openTreasureBox with the gem cost and the number of
				// times.
				net.dispacher.openTreasureBox (gem, times, sign ("onOpenTreasureBox"));
		}

		public static void createPayOrder (string productUni, string phonoInfor)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Order creation passes both strings through unchanged and is not signed.
				net.dispacher.createOrderPayMoney (productUni, phonoInfor);
		}

		public static void getQH360uid (string strCode)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.loginQH360 (strCode);
		}


		public static void dayTasksReward (int localID, NRewards rewards)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.dayTasksReward (localID, rewards);
		}

		public static void getRanksAll (int page)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.getNRankUsersByAll (page);
		}

		public static void createClan (int icon, string name, string desc, string ResType, int constVal, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Clan creation sends its cost values without a sign token.
				net.dispacher.creatClan (icon, name, desc, ResType, constVal, gem);
		}

		public static void searchClan (string name)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.searchClan (name);
		}

		public static void joinInClan (string cid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.joinInClan (cid);
		}

		public static void getRankClan (int page)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.getNRankClan (page);
		}

		public static void getRankAllClan (int page)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.getNRankClanByAll (page);
		}

		public static void exitClan (string cid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.exitClan (cid);
		}

		public static void modifyClanDesc (string desc)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.changeClan (desc);
		}


		public static void visitClan (string cid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.seeClan (cid);
		}

		public static void acceptAllianceJoinIn (string cid, int pid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.acceptJoinIn (cid, pid);
		}

		public static void refuseAllianceJoinIn (string cid, int pid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.refuseJoinIn (cid, pid);
		}

		public static void rmAllianceMem (int pid)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.outClanMember (pid);
		}


		public static void setAlliancePost (int pid, int post)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.allotClanPost (pid, post);
		}

		public static void donateClanGold (int gold, int realGold, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Passes both the requested and the real gold amounts along with the gem value,
				// unsigned.
				net.dispacher.donateClanGold (gold, realGold, gem);
		}

		public static void donateClanOil (int oil, int realOil, int gem)
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.donateClanOil (oil, realOil, gem);
		}

		public static void rename (string name)
		{
				if (!Cfg.self.isNetwork)
						return;
				// The first argument is fixed at 150 on every call. Only the name varies.
				net.dispacher.rename (150, name);
		}

		public static void setBuildingLev (int bid, int lev)
		{
				if (!Cfg.self.isNetwork)
						return;
				// setBuildingLev is sent as downBuildLvl with the given level.
				net.dispacher.downBuildLvl (bid, lev);
		}

		public static void regist (string user, string pwd)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Registration and fastRegist both pass the same fixed string as the dispatcher's
				// last argument.
				net.dispacher.cmRegist (user, pwd, "uc");
		}

		public static void fastRegist ()
		{
				if (!Cfg.self.isNetwork)
						return;
				net.dispacher.cmRegistFast("uc");
		}

		public static void robShip (string resType, int resVal)
		{
				if (!Cfg.self.isNetwork)
						return;
				// Sends the resource type and amount to lootMerchant together with a sign token.
				net.dispacher.lootMerchant (resType, resVal, sign ("onOpenTreasureBox"));
		}
}
