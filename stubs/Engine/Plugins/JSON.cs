// Stand-in for JSON (the MiniJSON-style decoder of the plug-ins): JsonDecode over System.Text.Json → Hashtable/ArrayList/string/int/long/double/bool/null.
using System.Collections;
using System.Text.Json;

public static class JSON {
	// 解析失败时返回 null
	public static object JsonDecode(string json) {
		try {
			using (JsonDocument doc = JsonDocument.Parse(json)) {
				return decode(doc.RootElement);
			}
		} catch (JsonException) {
			return null;
		}
	}

	// 整数为 int（太大时 long），其它数为 double
	static object decode(JsonElement e) {
		switch (e.ValueKind) {
			case JsonValueKind.Object:
				Hashtable map = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) map[p.Name] = decode(p.Value);
				return map;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement v in e.EnumerateArray()) list.Add(decode(v));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				int i;
				long l;
				if (e.TryGetInt32(out i)) return i;
				if (e.TryGetInt64(out l)) return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}
