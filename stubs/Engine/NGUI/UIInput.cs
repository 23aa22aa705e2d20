// Stand-in for NGUI 2.x UIInput: the typed text ("" when empty, never null, never the default text) and the hint text.
using UnityEngine;

public class UIInput : MonoBehaviour {
	string mText = "";
	public string defaultText;

	public string text {
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
