using System.Collections;

/// <summary>
/// DBWarUnit 排序：按 GID，再按 Lev，从小到大。
/// </summary>
public class WarUnitSort : IComparer {
	public int Compare(object x, object y) {
		DBWarUnit a = (DBWarUnit)x;
		DBWarUnit b = (DBWarUnit)y;
		int c = a.GID.CompareTo(b.GID);
		return c != 0 ? c : a.Lev.CompareTo(b.Lev);
	}
}
