/*
 * Static state for the running game: the player's and target's user, island and alliance data,
 * chat, mail, report and ranking lists, and mode flags. init loads or creates the player and
 * island, and clean empties the lists. The alliance setters turn alliance data into bonus
 * fractions. Everything is shared static data, so values stay between scenes until they are
 * overwritten or cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全局VAR: 记录游戏中玩家的数据
/// </summary>
public class GlVar {
	public const string keyLastRobTime = "LastRobTime";
	
	// 游戏模式
	public static GameMode gameMode = GameMode.normal;
	
	public static string platformUid = string.Empty;	// 上一次登录的账号

	public static bool isEditNPC = false; // 是否NPC编辑模式

	/// <summary>
	/// 记录用户信息
	/// </summary>
	public static DBUser userInfor;
	/// <summary>
	/// 用户的岛屿
	/// </summary>
	public static DBIsland islandInfor;
	/// <summary>
	/// 攻击目标
	/// </summary>
	public static DBUser targetUser;
	public static DBIsland targetIslandInfor;

	public static Queue<string> billboards = new Queue<string>();

	// 聊天相关
	public static ArrayList chatPublic = new ArrayList();
	public static ArrayList chatPrivate = new ArrayList();
	public static ArrayList chatUnion = new ArrayList();

	public static bool isGetNewChat = false; // 是否收到新聊天信息

	// 战报相关
	public static ArrayList fightReports = new ArrayList();
	// 邮件/系统消息
	public static ArrayList mails = new ArrayList();
	public static bool isGetNewFightMail = false;
	public static bool isGetNewMail = false;

	public static SUnitScene selectedBuilding = null; // 选中的建筑物

	public static string deviceToken = string.Empty;

	public static ArrayList achievements = new ArrayList();
	public static bool scheduledLocalNotifi = false;

	public static bool newGuidMode = false;
	// 杯子数排行
	public static ArrayList ranks = new ArrayList();
	public static ArrayList ranks2 = new ArrayList();
	public static long lastGetRankingTims = 0L;
	public static long lastGetRankingTims2 = 0L;
	// 胜利数排行
	public static ArrayList allianceRanks = new ArrayList();
	public static ArrayList allianceRanks2 = new ArrayList();
	public static long lastGetAllianceRankingTims = 0L;
	public static long lastGetAllianceRankingTims2 = 0L;

	public static bool isTasteMode = false;

	/// <summary>
	/// 联盟加成
	/// </summary>
	public static float allianceAttakcAdd = 0f;
	public static float allianceHPAdd = 0f;

	public static void setAllianceAdd(DBAlliance data){
		if(data != null && !string.IsNullOrEmpty(data.id)){
			// Multiplies in int before dividing by 100f: addAttack 5 and eachAtt 2 give 10, then
			// 0.1. A null alliance, or one with an empty id, sets both bonuses to 0.
			allianceAttakcAdd = data.addAttack * data.eachAtt / 100f;
			allianceHPAdd = data.addHP * data.eachHP / 100f;
		}else{
			allianceAttakcAdd = 0f;
			allianceHPAdd = 0f;
		}
	}

	/// <summary>
	/// 用户的联盟
	/// </summary>
	private static DBAlliance _alliance;
	public static DBAlliance getAlliance(){
		// Creates an empty alliance on the first call, so this never returns null. Its id is
		// empty, which setAllianceAdd treats as no alliance.
		if (_alliance == null) {
			_alliance = new DBAlliance ();
			_alliance.members = new ArrayList();
		}
		return _alliance;
	}
	public static void setAlliance(DBAlliance val){
		// Replacing an existing alliance with null stamps leaveAllianceTime on islandInfor, which
		// must then be non-null. Once getAlliance has been called, this also happens when the
		// value being replaced is the placeholder.
		if (_alliance != null && val == null) {
			islandInfor.leaveAllianceTime = Utl.nowMS();
		}
		_alliance = val;
	}
	
	/// <summary>
	/// 目标联盟加成
	/// </summary>
	public static float allianceAttackAddTarget = 0f;
	public static float allianceHPAddTarget = 0f;
	public static void setAllianceTargetAdd(DBAlliance data){
		if(data != null && !string.IsNullOrEmpty(data.id)){
			allianceHPAddTarget = data.addHP * data.eachHP / 100f;
			allianceAttackAddTarget =  data.addAttack * data.eachAtt / 100f;
		}else{
			allianceHPAddTarget = 0f;
			allianceAttackAddTarget = 0f;
		}
	}
	
	public static DBAlliance allianceTarget;
	
	public static ArrayList clanRequests = new ArrayList();

	public static bool canPayment = true; // 可以付款
	public static Hashtable FAEventCfg = new Hashtable (); // 付款相关的event
	public static bool useLocalPayment = false; // 使用自己的供应商来付费

	public static string fanpageContent = string.Empty;	// 优越模式弹出界面的内容
	public static string dynamicActivity = string.Empty;	// 动态活动

	/// <summary>
	/// 设置当前选中的建筑物
	/// </summary>
	/// <param name="building">Building.</param>
	public static void setSelectedBuilding(SUnitScene building){
		// The previous building loses focus and both attack ranges are hidden when another
		// building is chosen, or when the same one is chosen while it is moving.
		if (selectedBuilding != null) {
			if(selectedBuilding != building || selectedBuilding.data.state == SUnitData.State.moving){
				Cfg.self.s_attackRangeMax.hide ();
				Cfg.self.s_attackRangeMin.hide ();
				selectedBuilding.loseFocus ();
			}
		}
		// Null or an obstruction also hides the move arrows and the grid.
		if(building == null || building.isObstruct){

			SFourWayArrow.hide();
			SIsland.self.gridRoot.hide();
		}

		selectedBuilding = building;
	}

	/**
	 * 初始化
	 */
	public static void init(DelegateWithParam finishCB){
		// A missing saved user is replaced with DBUser.instance(1, 1). In taste mode, a guide step
		// below 100 restarts at 1.
		userInfor = DBUtl.getUser ();
		if (userInfor == null) {
			userInfor = DBUser.instance(1, 1);
		}

		if (isTasteMode && userInfor.guid_step < 100) {
			userInfor.guid_step = 1;
		}

		// These two lines are enqueued on every call, so repeated init calls add duplicates.
		billboards.Enqueue ("This is taste mode!!!!");
		billboards.Enqueue ("You need connect to network for more funs!!!");

		islandInfor = DBUtl.getIsland ();
		// Without a saved island, finishCB is handed to a coroutine started on Main.self with the
		// NPC island path instead of being called here. With a saved island, finishCB is called at
		// once with it.
		if (islandInfor == null) {
			string npcPath = Application.streamingAssetsPath + "/npc/0.npc";
			Main.self.StartCoroutine (DBUtl.getNPCIsland (npcPath, finishCB));
		} else {
			finishCB (islandInfor);
		}
	}
	
	public static void clean(){
		// Empties the lists only; the user, island and alliance data, the flags and the ranking
		// timestamps keep their values.
		billboards.Clear ();
		chatPublic.Clear ();
		chatPrivate.Clear ();
		chatUnion.Clear ();

		mails.Clear ();
		fightReports.Clear ();
		achievements.Clear ();

		ranks.Clear ();
		ranks2.Clear ();
		clanRequests.Clear ();
		allianceRanks.Clear ();
		allianceRanks2.Clear ();
	}
	
}
