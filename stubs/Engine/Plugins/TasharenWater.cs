// Stand-in for TasharenWater (Tasharen water plug-in): the keep-under-camera switch; no water is drawn.
using UnityEngine;

public class TasharenWater : MonoBehaviour {
	public bool keepUnderCamera;
}
