// Stand-in for NGUI 2.x UIAtlas: only its nested Sprite (the pixel rectangle `outer`); there is no atlas art.
using UnityEngine;

public class UIAtlas : MonoBehaviour {
	public class Sprite {
		public Rect outer;
	}
}
