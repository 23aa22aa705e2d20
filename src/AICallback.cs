/// <summary> 寻路回调：参数是 Path 或者寻路组件自身
/// </summary>
public delegate void AICallback(object obj);
