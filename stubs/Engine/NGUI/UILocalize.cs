// Stand-in for NGUI 2.x UILocalize: sets the UILabel on the same GameObject to Localization's text for `key`.
using UnityEngine;

public class UILocalize : MonoBehaviour {
	public string key;

	public void Localize() {
		GetComponent<UILabel>().text = Localization.instance.Get(key);
	}
}
