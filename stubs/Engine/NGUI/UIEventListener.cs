// Stand-in for NGUI 2.x UIEventListener: only the base of SBackGround, which receives OnPress/OnDrag/OnClick itself.
using UnityEngine;

public class UIEventListener : MonoBehaviour {
}
