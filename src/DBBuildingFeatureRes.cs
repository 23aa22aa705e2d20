/*
 * Holds a resource building's production value and its start time in milliseconds, with Hashtable
 * conversion both ways.
 */
using System.Collections;

/// <summary>
/// Resource building.
/// </summary>
public class DBBuildingFeatureRes{

	long _resProc;
	public long resProc{
		get{
			return NumEx.bio2Long (_resProc);
		}
		set{
			_resProc = NumEx.Long2Bio (value);
		}
	}

	long _beginTime;
	public long beginTime{
		get{
			return NumEx.bio2Long (_beginTime);
		}
		set{
			_beginTime = NumEx.Long2Bio (value);
		}
	}

	public DBBuildingFeatureRes(){
		resProc = 0;
		beginTime = Utl.nowMS ();
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable ();
		map ["resProc"] = resProc;
		map ["beginTime"] = beginTime;
		return map;
	}

	/// <summary>
	/// A null map gives null. The initializer runs after the constructor, and a missing beginTime
	/// falls back to the current time.
	/// </summary>
	public static DBBuildingFeatureRes parse(Hashtable map){
		if (map == null)
			return null;
		return new DBBuildingFeatureRes (){
			resProc = MapEx.getLong (map, "resProc"),
			beginTime = (map["beginTime"] == null)? Utl.nowMS() : MapEx.getLong (map, "beginTime"),
		};
	}
}
