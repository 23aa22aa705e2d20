// Stand-in for NGUI 2.x UIWidget: the base of sprites and labels — colour and the (atlas) material; nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public Material material = new Material();
}
