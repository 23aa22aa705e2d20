// Stand-in for NGUI 2.x NGUITools: SetActive through GameObject.SetActive (fires OnEnable/OnDisable); PlaySound only logs.
using UnityEngine;

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}

	// 没有声音：记一行日志
	public static AudioSource PlaySound(AudioClip clip, float volume) {
		if (clip != null) Debug.Log("[Sound] " + clip.name);
		return null;
	}
}
