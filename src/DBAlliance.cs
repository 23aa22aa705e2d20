/*
 * Holds one alliance's data: identity, description, per-level bonuses, member limits, resources
 * and a member list. Every numeric value sits in a private backing field written through
 * NumEx.int2Bio or Long2Bio and read back through bio2Int or bio2Long. Code must therefore go
 * through the properties rather than the fields, which hold NumEx's converted form.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// description:联盟数据
/// </summary>
public class DBAlliance{
	public int post
	{
		get{
			return NumEx.bio2Int(_post);
		}
		set{
			_post = NumEx.int2Bio(value);
		}
	}
	/// <summary>
	/// An empty id marks a placeholder rather than a real alliance. GlVar.setAllianceAdd and
	/// setAllianceTargetAdd zero the bonuses for it, and getAlliance's fresh instance starts with
	/// it.
	/// </summary>
	public string id = string.Empty; // 联盟id
	public string name;
	int _post;

	// 联盟信息
	// ------------------
	public int flag
	{
		get{
			return NumEx.bio2Int(_flag);
		}
		set{
			_flag = NumEx.int2Bio(value);
		}
	}
	public string desc;

	// 联盟每级的信息:加成,人数
	// ------------------
	public int currMembers
	{
		get{
			return NumEx.bio2Int(_currMembers);
		}
		set{
			_currMembers = NumEx.int2Bio(value);
		}
	}
	public int maxMembers
	{
		get{
			return NumEx.bio2Int(_maxMembers);
		}
		set{
			_maxMembers = NumEx.int2Bio(value);
		}
	}
	public int addAttack
	{
		get{
			return NumEx.bio2Int(_addAttack);
		}
		set{
			_addAttack = NumEx.int2Bio(value);
		}
	}
	public int addHP
	{
		get{
			return NumEx.bio2Int(_addHP);
		}
		set{
			_addHP = NumEx.int2Bio(value);
		}
	}
	public int eachHP
	{
		get{
			return NumEx.bio2Int(_eachHP);
		}
		set{
			_eachHP = NumEx.int2Bio(value);
		}
	}
	public int eachAtt
	{
		get{
			return NumEx.bio2Int(_eachAtt);
		}
		set{
			_eachAtt = NumEx.int2Bio(value);
		}
	}
	public long nextLevGold
	{
		get{
			return NumEx.bio2Long(_nextLevGold);
		}
		set{
			_nextLevGold = NumEx.Long2Bio(value);
		}
	}
	public long curGold
	{
		get{
			return NumEx.bio2Long(_curGold);
		}
		set{
			_curGold = NumEx.Long2Bio(value);
		}
	}
	public long curOil
	{
		get{
			return NumEx.bio2Long(_curOil);
		}
		set{
			_curOil = NumEx.Long2Bio(value);
		}
	}
	public long nextLevOil
	{
		get{
			return NumEx.bio2Long(_nextLevOil);
		}
		set{
			_nextLevOil = NumEx.Long2Bio(value);
		}
	}
	
	// 盟员信息
	// ------------------
	public ArrayList members = new ArrayList();// 成员(List<DBAllianceMember>)
	
	//以下的属性要用字符来处理.否则为开挂会取到内存
	// 联盟信息
	int _flag;

	// 联盟每级的信息:加成,人数
	int _currMembers;
	int _maxMembers;
	int _addAttack;
	int _addHP;
    int _eachHP;
    int _eachAtt;
    long _nextLevGold;
    long _curGold;
    long _curOil;
    long _nextLevOil;

	/// <summary>
	/// Writes zero through every setter, so each backing field holds NumEx's converted zero. Every
	/// getter then reads back a value that went through its matching encoder, instead of a raw
	/// field default.
	/// </summary>
	public DBAlliance(){
		flag = 0;
		post = 0;
		currMembers = 0;
		maxMembers = 0;
		addAttack = 0;
		addHP = 0;
		eachHP = 0;
		eachAtt = 0;
		nextLevOil = 0;
		nextLevGold = 0;
		curGold = 0;
		curOil = 0;
	}
}
