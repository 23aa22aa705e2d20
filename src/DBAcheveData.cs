/*
 * Holds one achievement record, its prize and finish flags, and a progress value kept through
 * NumEx conversion.
 */
using ServiceClientBuilder;

public class DBAcheveData {

	int _currValue;
	public DBAcheveData ()
	{
		currValue = 0;
	}

	public NAchievement content;
	public bool canAcceptPrize;
	public bool isFinished;  
	public int currValue{
		get{
			return NumEx.bio2Int(_currValue);
		}
		set{
			_currValue = NumEx.int2Bio(value);
		}
	}
}
