/*
 * Collects items through chained Add calls; ToList hands back that same live ArrayList.
 */
using System.Collections;

public class ListExBuilder {
	ArrayList list = new ArrayList();

	public ListExBuilder Add(object o) {
		list.Add(o);
		return this;
	}

	public ArrayList ToList() {
		return list;
	}
}
