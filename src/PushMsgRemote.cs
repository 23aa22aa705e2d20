using UnityEngine;

/// <summary>
/// The component only holds a flag; Start and Update do no work.
/// </summary>
public class PushMsgRemote : MonoBehaviour {
	/// <summary> 是否启动及时推送
	/// </summary>
	public bool canRemotePush = true;
	private bool finishGetToken;

	/// Use this for initialization
	void Start () {
		if(canRemotePush){
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
