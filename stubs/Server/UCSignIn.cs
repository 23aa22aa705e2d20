// Stand-in for the UC SDK's sign-in service (POST /ss, service ucid.user.sidInfo): the sids that the
// ChlUC stand-in hands out ("sid" + device id) map to a fixed ucid and nick name; any other sid gets
// an empty data. Reached through the http_proxy setting, as PlfUCAnd names the SDK's own host.
using System.Collections;
using System.Text;

public class UCSignIn {
	public byte[] answer(byte[] body) {
		Hashtable req = (Hashtable)JSON.JsonDecode(Encoding.UTF8.GetString(body));
		string sid = MapEx.getString(MapEx.getMap(req, "data"), "sid");
		string data = "{}";
		if (sid != null && sid.StartsWith("sid") && sid.Length > 3) {
			string ucid = sid.Substring(3);
			data = "{\"ucid\":\"" + ucid + "\",\"nickName\":\"uc" + ucid + "\"}";
		}
		return Encoding.UTF8.GetBytes("{\"id\":" + MapEx.getLong(req, "id") + ",\"state\":{\"code\":1},\"data\":" + data + "}");
	}
}
