/*
 * Fluent string builder. Each begin() wraps a fresh StringBuilder, every a() appends and returns
 * the same instance for chaining, and end() returns the text built so far.
 */
using System.Text;

/// <summary>
/// 字符串拼接：PStr.begin().a(x).a(y).end()。每次 begin() 新建实例，可在多线程中使用。
/// </summary>
public class PStr {
	StringBuilder sb = new StringBuilder();

	public static PStr begin() {
		return new PStr();
	}

	public static PStr begin(string first) {
		return new PStr().a(first);
	}

	public PStr a(string s) {
		sb.Append(s);
		return this;
	}

	public PStr a(int v) {
		sb.Append(v);
		return this;
	}

	public PStr a(object o) {
		sb.Append(o);
		return this;
	}

	public string end() {
		return sb.ToString();
	}
}
