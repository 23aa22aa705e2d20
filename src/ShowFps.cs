using UnityEngine;

/// <summary> 显示帧率(没有界面可画)
/// </summary>
public class ShowFps : MonoBehaviour {
}
