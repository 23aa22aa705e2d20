// Stand-in for IABAndroidEventListener (Prime31 Google IAB plug-in): only the base of PlfGooglePlay.
using UnityEngine;

public class IABAndroidEventListener : MonoBehaviour {
}
