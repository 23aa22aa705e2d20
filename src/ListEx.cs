/// <summary>
/// ArrayList 构造：ListEx.builder().Add(a).Add(b).ToList()
/// </summary>
public static class ListEx {
	public static ListExBuilder builder() {
		return new ListExBuilder();
	}
}
