// Stand-in for NGUI 2.x UIAnchor: only a field type (Cfg.u_uiAnchor); nothing is anchored.
using UnityEngine;

public class UIAnchor : MonoBehaviour {
}
