/*
 * Holds one chat message: sender, target, text, optional voice bytes, type and an untyped extra
 * field, with Hashtable conversion both ways.
 */
using System.Collections;
/// <summary>
/// description:聊天数据
/// </summary>
public class DBChatMsg{ // 聊天数据
	public string uid1;
	public string uname1;
	public string uid2; // 目标id
	public string uname2;
	public string msg;
	public byte[] voice; // 语音数据
	public int type; // 消息类型.(聊天/系统/战报)等.具体用那些类型见SConstantDic.cs
	public object bak1;
		
	public DBChatMsg ()
	{
	}

	public Hashtable ToMap()
	{
		Hashtable map = new Hashtable();
		map["uid1"] = uid1;
		map["uname1"] = uname1;
		map["uid2"] = uid2;
		map["uname2"] = uname2;
		map["msg"] = msg;
		map["voice"] = voice;
		map["type"] = type;
		map["bak1"] = bak1;
		return map;
	}

	/// <summary>
	/// A null map gives null. voice must be a byte array or absent, and bak1 is passed through as
	/// the stored object without conversion.
	/// </summary>
	public static DBChatMsg parse(Hashtable map){
		if (map == null)
			return null;
		return new DBChatMsg (){
			uid1 = MapEx.getString(map, "uid1"),
			uname1 = MapEx.getString(map, "uname1"),
			uid2 = MapEx.getString(map, "uid2"),
			uname2 = MapEx.getString(map, "uname2"),
			msg = MapEx.getString(map, "msg"),
			voice = (map["voice"] != null)?(byte[])map["voice"]:null,
			type = MapEx.getInt(map, "type"),
			bak1 = map["bak1"],
		};
	}
}
