using UnityEngine;

/// <summary> 3D 主相机：像 NGUI 的 UICamera 一样把点触发给场景里的碰撞体(lastHit、eventReceiverMask 来自 UICamera)
/// </summary>
public class MyMainCamera : UICamera {
}
