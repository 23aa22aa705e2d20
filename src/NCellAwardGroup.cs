/*
 * Fills one login-reward row: the title, then every positive reward as its localized name, a plus
 * sign and the amount. The ship name is looked up only when the ship count is positive.
 */
using UnityEngine;

/// <summary> 登录奖励: one day's row (prefab/ui/cell/cellAwardGroup): the title and that day's rewards
/// </summary>
public class NCellAwardGroup : MonoBehaviour {
	public UILabel Label_Title;
	public UILabel Label_Awards;

	public void init(string title, DBActivity data) {
		Label_Title.text = title;
		PStr s = PStr.begin();
		add(s, Utl.getLocString("Gold"), data.GoldAward);
		add(s, Utl.getLocString("Oil"), data.OilAward);
		add(s, Utl.getLocString("Gem"), data.GemAward);
		if(data.ShipNumAward > 0) {
			add(s, DBUtl.getShipName(data.ShipIDAward), data.ShipNumAward);
		}
		add(s, Utl.getLocString("Worker"), data.BuilderAward);
		add(s, Utl.getLocString("AirRaidMagic"), data.Skill1Award);
		add(s, Utl.getLocString("CureMagic"), data.Skill2Award);
		add(s, Utl.getLocString("WildMagic"), data.Skill3Award);
		add(s, Utl.getLocString("PieceHitpoints"), data.PieceHitpoints);
		add(s, Utl.getLocString("PieceDamage"), data.PieceDamage);
		add(s, Utl.getLocString("PieceAttackSpeed"), data.PieceAttackSpeed);
		// Each entry ends with a space, so Trim drops the last one. For example, 100 gold and 5
		// gems give "<Gold>+100 <Gem>+5".
		Label_Awards.text = s.end().Trim();
	}

	static void add(PStr s, string name, int num) {
		if(num > 0) {
			s.a(name).a("+").a(num).a(" ");
		}
	}
}
