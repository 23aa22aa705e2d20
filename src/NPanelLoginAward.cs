/*
 * Shows the daily login reward panel and grants the current day's reward. refreshPanel builds one
 * cell per entry of activity group 2 and marks the days before currDay as already accepted.
 * OnClickButtonProc looks up the reward for currDay and adds each positive amount to the local
 * game state, with a floating tip for each. It then reports the bundle through Net.rewardDay,
 * closes the panel and refreshes the main panel. init should run before refreshPanel, because both
 * the day label and the accepted marks read currDay, which defaults to 1.
 */
using System.Collections;
using UnityEngine;
using ServiceClientBuilder;

/*
 * 
 * 
 *
 * 登录领大礼界面
 * 
 * 
 */
public class NPanelLoginAward : NAbsPanel {
	public const string pName = "PanelLoginAward";
	public UITable tableContent;
	public UILabel LabelContent;
	public UITable tableAward;
	public UILabel lbTheDay;
	public GameObject ButtonProc;
	
	private DBActivity data;
	/// <summary>
	/// Running counter of built award cells, reset in refreshPanel and advanced in initAwards, so
	/// each cell knows its 1-based day number.
	/// </summary>
	private int awardIndex;
	
	/// <summary>
	/// 当前天
	/// </summary>
	private int currDay = 1;//当前领取第几天奖励,初始为1
	
	
	/// <summary>
	/// 界面唯一实例
	/// </summary>
	public static NPanelLoginAward self() {
		return NPanelManager.getPanel(pName) as NPanelLoginAward;
	}	
	
	/// <summary>
	/// 处理网络数据
	/// </summary>
	public override void procNetwork(OnNetWorkData data){
	}
	
	
	/// <summary>
	/// 初始化页面
	/// </summary>
	public void init(int day){
		// Folds any login day count into a 1 to 7 cycle. For example, day 9 gives 2, and day 14
		// gives 0, which the next line turns into 7.
		currDay = day % 7;
		currDay = currDay==0?7:currDay;
	}
	
	/// <summary>
	/// 刷新页面
	/// </summary>
	public override void refreshPanel() {
		ArrayList list = null;
		list = DBCFActivity.getListByGid(2);
		// The first entry of the group supplies the description text. The whole list still feeds
		// the award cells below.
		data = (DBActivity)list[0];
		LabelContent.text = Utl.getLocString(data.DesKey);
		// Must be reset before resetList, since initAwards increments it for each cell and would
		// otherwise keep counting from the previous refresh.
		awardIndex = 0;
		//奖励
		resetList(tableAward,Utl.loadGobj("prefab/ui/cell/cellAwardGroup"),list,typeof(NCellAwardGroup),initAwards);
		list.Clear();
		list = null;
		tableAward.repositionNow = true;
		// Unity's Invoke finds the method by its string name, so renaming reposition makes this
		// call do nothing without any compile error.
		Invoke("reposition", 0.5f);
		//第几天
		string word = Utl.getLocString("TheDay");
		// The localized text carries an @Num@ placeholder that is replaced with the cycled day.
		word = word.Replace("@Num@",currDay.ToString());
		lbTheDay.text = word;
	}
	
	void reposition(){
		tableContent.resetPosition();
		tableContent.repositionNow = true;
	}
	
	/// <summary>
	/// 列表中的初始化方法
	/// </summary>
	void initAwards(GameObject go,object obj) {
		awardIndex ++;
		NCellAwardGroup group = go.GetComponent<NCellAwardGroup>();

		string title = string.Empty;
		title = Utl.getLocString("LoginAwardEachDay");
		title = title.Replace("@Num@",awardIndex.ToString());
		// Only earlier days get the green accepted suffix, using NGUI's [00ff00]...[-] colour
		// markup. With currDay 3, cells 1 and 2 are marked and cell 3 is not.
		if (awardIndex < currDay) {
			title = PStr.begin().a(title).a("[00ff00](").a(Utl.getLocString("AcceptedPrize")).a(")[-]").end();		
		}
		group.init(title,(DBActivity)obj);
	}
	
	
	//领取奖励
	void OnClickButtonProc() {
		DBActivity acty = DBCFActivity.getByLoginDay(currDay);
		// If no reward exists for the day, nothing is granted or sent, but the panel still closes
		// below.
		if(acty != null){
			GlVar.userInfor.needLoginReward = false;
			NHotWheel.showImm();
			NRewards rewards = new NRewards();
			rewards.lists = new ArrayList();
			if(acty.GoldAward>0){
				NReward item = new NReward();
				item.type = 3;
				item.val = acty.GoldAward;
				rewards.lists.Add(item);
				// Gold and oil are added to both GlVar.islandInfor and SIsland.self.data, so the
				// two copies stay equal. Gems only change GlVar.userInfor.crystal.
				GlVar.islandInfor.gold += acty.GoldAward;
				SIsland.self.data.gold += acty.GoldAward;
				string tipGold = PStr.begin().a(Utl.getLocString("Gold")).a("+").a(acty.GoldAward.ToString()).end();
				NAlertTxt.add(tipGold, Color.yellow, 1.0f);
			}
			if(acty.OilAward > 0){
				NReward item = new NReward();
				item.type = 4;
				item.val = acty.OilAward;
				rewards.lists.Add(item);
				GlVar.islandInfor.oil += acty.OilAward;
				SIsland.self.data.oil += acty.OilAward;
				string tipOil = PStr.begin().a(Utl.getLocString("Oil")).a("+").a(acty.OilAward.ToString()).end();
				NAlertTxt.add(tipOil, Color.yellow, 1.0f);
			}
			if(acty.GemAward > 0){
				NReward item = new NReward();
				item.type = 2;
				item.val = acty.GemAward;
				rewards.lists.Add(item);
				GlVar.userInfor.crystal += acty.GemAward;
				string tipGemstone = PStr.begin().a(Utl.getLocString("Gem")).a("+").a(acty.GemAward.ToString()).end();
				NAlertTxt.add(tipGemstone, Color.yellow, 1.0f);
			}
			if(acty.ShipNumAward>0){
				NReward item = new NReward();
				item.gid = acty.ShipIDAward;
				item.type = 5;
				item.val = acty.ShipNumAward;
				DBIslandUnit _islandUnit = new DBIslandUnit();			
				int count = SIsland.self.buildings.Count;
				SBuilding build = null;
				// Uses the first building whose gid is 3 and casts it to SBuildingArsenal. If no
				// such building exists, the reward item is still added below, with bcid left
				// unset, and no ship data is stored.
				for(int index=0; index<count; index++){
					build = (SBuilding)SIsland.self.buildings[index];
					if(build.data.gid == 3){
						item.bcid = build.data.bid;
						_islandUnit.bid = build.data.bid;
						_islandUnit.gid = acty.ShipIDAward;
						_islandUnit.num = acty.ShipNumAward;
						_islandUnit.lev = DBUtl.shipTechLev(_islandUnit.gid, true);
						((SBuildingArsenal)build).refreshShip(_islandUnit.gid, _islandUnit.bid, _islandUnit.num);
						//存储数据
						DBUtl.refreshIslandInfor(_islandUnit);
						break;
					}
				}
				rewards.lists.Add(item);
				string tipShip = PStr.begin().a(DBUtl.getShipName(acty.ShipIDAward)).a("+").a(acty.ShipNumAward.ToString()).end();
				NAlertTxt.add(tipShip, Color.yellow, 1.0f);
			}
			if(acty.BuilderAward > 0){
				NReward item = new NReward();
				item.type = 6;
				item.val = acty.BuilderAward;
				rewards.lists.Add(item);
				GlVar.userInfor.maxOrderNum += (int)acty.BuilderAward;
				string tipEngineer = PStr.begin().a(Utl.getLocString("Worker")).a("+").a(acty.BuilderAward.ToString()).end();
				NAlertTxt.add(tipEngineer, Color.yellow, 1.0f);
			}
			if(acty.Skill1Award > 0){
				NReward item = new NReward();
				item.gid = 3000;
				item.type = 7;
				item.val = acty.Skill1Award;
				rewards.lists.Add(item);
				// Skill counts are stored encoded. The current count is decoded from the GlVar
				// copy, and the same sum is encoded and written to both copies, so a differing
				// SIsland value is overwritten.
				int num3000 = Utl.bio2Int(GlVar.islandInfor.skills.getBytes(3000));
				GlVar.islandInfor.skills[3000] = Utl.int2Bio(num3000+(int)acty.Skill1Award);
				SIsland.self.data.skills[3000] = Utl.int2Bio(num3000+(int)acty.Skill1Award);
				string tipSkill = PStr.begin().a(Utl.getLocString("AirRaidMagic")).a("+").a(acty.Skill1Award.ToString()).end();
				NAlertTxt.add(tipSkill, Color.yellow, 1.0f);
			}
			if(acty.Skill2Award > 0){
				NReward item = new NReward();
				item.gid = 3001;
				item.type = 7;
				item.val = acty.Skill2Award;
				rewards.lists.Add(item);
				int num3001 = Utl.bio2Int(GlVar.islandInfor.skills.getBytes(3001));
				GlVar.islandInfor.skills[3001] = Utl.int2Bio(num3001+(int)acty.Skill2Award);
				SIsland.self.data.skills[3001] = Utl.int2Bio(num3001+(int)acty.Skill2Award);
				string tipSkill = PStr.begin().a(Utl.getLocString("CureMagic")).a("+").a(acty.Skill2Award.ToString()).end();
				NAlertTxt.add(tipSkill, Color.yellow, 1.0f);
			}
			if(acty.Skill3Award > 0){
				NReward item = new NReward();
				item.gid = 3002;
				item.type = 7;
				item.val = acty.Skill3Award;
				rewards.lists.Add(item);
				int num3002 = Utl.bio2Int(GlVar.islandInfor.skills.getBytes(3002));
				GlVar.islandInfor.skills[3002] = Utl.int2Bio(num3002+(int)acty.Skill3Award);
				SIsland.self.data.skills[3002] = Utl.int2Bio(num3002+(int)acty.Skill3Award);
				string tipSkill = PStr.begin().a(Utl.getLocString("WildMagic")).a("+").a(acty.Skill3Award.ToString()).end();
				NAlertTxt.add(tipSkill, Color.yellow, 1.0f);
			}
			if(acty.PieceHitpoints > 0){
				NReward item = new NReward();
				item.gid = 1;
				item.type = 9;
				item.val = acty.PieceHitpoints;
				rewards.lists.Add(item);
				DBHeroPatch piece = null;
				// heroPatchs is keyed by patch gid 1 to 3. A missing entry starts a new patch with
				// that gid, so the first grant creates it instead of failing.
				object tmpPiece = GlVar.userInfor.heroPatchs[1];
				if(tmpPiece == null){
					piece = new DBHeroPatch();
					piece.gid = 1;
				}
				else{
					piece = (DBHeroPatch)tmpPiece;
				}
				piece.num += acty.PieceHitpoints;
				GlVar.userInfor.heroPatchs[1] = piece;
				// The user record is saved after each patch type, so a reward with several patch
				// types saves several times.
				DBUtl.saveUser(GlVar.userInfor);
				string tip = PStr.begin().a(Utl.getLocString("PieceHitpoints")).a("+").a(acty.PieceHitpoints.ToString()).end();
				NAlertTxt.add(tip, Color.yellow, 1.0f);
			}
			if(acty.PieceDamage > 0){
				NReward item = new NReward();
				item.gid = 2;
				item.type = 9;
				item.val = acty.PieceDamage;
				rewards.lists.Add(item);
				DBHeroPatch piece = null;
				object tmpPiece = GlVar.userInfor.heroPatchs[2];
				if(tmpPiece == null){
					piece = new DBHeroPatch();
					piece.gid = 2;
				}
				else{
					piece = (DBHeroPatch)tmpPiece;
				}
				piece.num += acty.PieceDamage;
				GlVar.userInfor.heroPatchs[2] = piece;
				DBUtl.saveUser(GlVar.userInfor);
				string tip = PStr.begin().a(Utl.getLocString("PieceDamage")).a("+").a(acty.PieceDamage.ToString()).end();
				NAlertTxt.add(tip, Color.yellow, 1.0f);
			}
			if(acty.PieceAttackSpeed > 0){
				NReward item = new NReward();
				item.gid = 3;
				item.type = 9;
				item.val = acty.PieceAttackSpeed;
				rewards.lists.Add(item);
				DBHeroPatch piece = null;
				object tmpPiece = GlVar.userInfor.heroPatchs[3];
				if(tmpPiece == null){
					piece = new DBHeroPatch();
					piece.gid = 3;
				}
				else{
					piece = (DBHeroPatch)tmpPiece;
				}
				piece.num += acty.PieceAttackSpeed;
				GlVar.userInfor.heroPatchs[3] = piece;
				DBUtl.saveUser(GlVar.userInfor);
				string tip = PStr.begin().a(Utl.getLocString("PieceAttackSpeed")).a("+").a(acty.PieceAttackSpeed.ToString()).end();
				NAlertTxt.add(tip, Color.yellow, 1.0f);
			}
			// The bundle is sent to the server only after all local changes, and the list is
			// cleared afterwards.
			Net.rewardDay(rewards);
			rewards.lists.Clear();
			rewards.lists = null;
			rewards = null;
		}
		hidePanel();
		// Pairs with the showImm call above. On the no-reward path the wheel was never shown, and
		// hide runs anyway.
		NHotWheel.hide();
		if(NPanelMain._self != null){
			NPanelMain._self.refreshPanel();
		}
	}
	
}
