/// <summary>
/// 联盟成员
/// </summary>
public class DBAllianceMember {
	public string cid;
	/// <summary>
	/// pid and the other numbers here are stored through NumEx in the same way as in DBAlliance,
	/// while cid and pName are plain strings.
	/// </summary>
	public int pid {
		get {
			return NumEx.bio2Int (_pid);
		}
		set {
			_pid = NumEx.int2Bio (value);
		}
	}

    public int post
    {
        get
        {
            return NumEx.bio2Int(_post);
        }
        set
        {
            _post = NumEx.int2Bio(value);
        }
    }

	public string pName;

	public int donateGold
	{
		get{
			return NumEx.bio2Int(_donateGold);
		}
		set{
			_donateGold = NumEx.int2Bio(value);
		}
	}
	public int donateOil{
		get{
			return NumEx.bio2Int (_donateOil);
		}
		set{
			_donateOil = NumEx.int2Bio (value);
		}
	}
	/// <summary>
	/// The last donation amounts are long and use the long pair of NumEx calls, while the running
	/// donation totals above are int.
	/// </summary>
	public long lastDGold{
		get{
			return NumEx.bio2Long (_lastDGold);
		}
		set{
			_lastDGold = NumEx.Long2Bio (value);
		}
	}
	public long lastDOil
	{
		get{
			return NumEx.bio2Long(_lastDOil);
		}
		set{
			_lastDOil = NumEx.Long2Bio(value);
		}
	}
    public int renownAll
    {
        get
        {
            return NumEx.bio2Int(_renownAll);
        }
        set
        {
            _renownAll = NumEx.int2Bio(value);
        }
    }
    public int renownWeek
    {
        get
        {
            return NumEx.bio2Int(_renownWeek);
        }
        set
        {
            _renownWeek = NumEx.int2Bio(value);
        }
    }
	int _post; // 成员职务
	int _pid; // 玩家id
	int _donateGold; // 累计捐献金币
	int _donateOil; // 累计捐献石油
	long _lastDGold; // 最后捐献的金币
	long _lastDOil; // 最后捐献石油
    int _renownAll; // 声望
    int _renownWeek; // 周声望
	
	/// <summary>
	/// Sets every numeric property to zero through its setter, so each backing field starts in
	/// NumEx's converted form; cid and pName stay null.
	/// </summary>
	public DBAllianceMember() {
		pid = 0;
        post = 0;
		donateOil = 0;
		donateGold = 0;
		lastDGold = 0L;
		lastDOil = 0L;
        renownAll = 0;
        renownWeek = 0;
	}
}
