/*
 * Reads typed values out of loosely typed Hashtables, as the parse methods of the DB classes do.
 */
using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// Hashtable 取值工具。map 或 key 为 null、或没有该 key 时返回默认值（0/false/null）。
/// key 按传入的类型查找，int 与 string 之间不互相转换。
/// </summary>
public static class MapEx {
	/// <summary>
	/// These null checks let every reader below return its default instead of throwing.
	/// </summary>
	static object get(Hashtable map, object key) {
		return map == null || key == null ? null : map[key];
	}

	// 任何装箱数字（包括 JSON 的 double）和数字字符串都可以
	public static int getInt(Hashtable map, object key) {
		object v = get(map, key);
		// Convert rounds doubles to the nearest even integer, so 2.5 gives 2 and 3.7 gives 4. A
		// non-numeric string or an out-of-range value throws.
		return v == null ? 0 : Convert.ToInt32(v, CultureInfo.InvariantCulture);
	}

	public static long getLong(Hashtable map, object key) {
		object v = get(map, key);
		return v == null ? 0 : Convert.ToInt64(v, CultureInfo.InvariantCulture);
	}

	public static bool getBool(Hashtable map, object key) {
		object v = get(map, key);
		return v != null && Convert.ToBoolean(v, CultureInfo.InvariantCulture);
	}

	public static string getString(Hashtable map, object key) {
		object v = get(map, key);
		return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	public static ArrayList getList(Hashtable map, object key) {
		// The as cast gives null, not an exception, when the value has another type.
		return get(map, key) as ArrayList;
	}

	public static Hashtable getMap(Hashtable map, object key) {
		return get(map, key) as Hashtable;
	}

	public static byte[] getBytes(this Hashtable map, object key) {
		return get(map, key) as byte[];
	}
}
