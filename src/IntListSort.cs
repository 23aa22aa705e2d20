using System.Collections;

/// <summary>
/// 装箱 int 排序。desc 为 true 时从大到小。
/// </summary>
public class IntListSort : IComparer {
	bool desc;

	public IntListSort(bool desc) {
		this.desc = desc;
	}

	public int Compare(object x, object y) {
		int c = ((int)x).CompareTo((int)y);
		return desc ? -c : c;
	}
}
