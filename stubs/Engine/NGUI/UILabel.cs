// Stand-in for NGUI 2.x UILabel: holds the raw text ([00ff00]…[-] markup kept) and logs each text it is given, as a player would read it.
using UnityEngine;

public class UILabel : UIWidget {
	string mText = "";

	public string text {
		get { return mText; }
		set {
			mText = value;
			Debug.Log("[UILabel " + path(transform) + "] " + value);
		}
	}

	static string path(Transform t) {
		return t.parent == null ? t.name : path(t.parent) + "/" + t.name;
	}
}
