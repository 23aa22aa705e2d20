// Stand-in for NGUI 2.x UICheckbox: the checked state (tab buttons, NAbsPanel.setTabSelected).
using UnityEngine;

public class UICheckbox : MonoBehaviour {
	public bool isChecked;
}
