/// <summary> 无参回调 (NPanelAlert.show 的按钮回调, SIsland.init 的完成回调)
/// </summary>
public delegate void Callback();
