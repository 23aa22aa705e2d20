/// <summary> 提示框尺寸
/// </summary>
public enum AlertSize {
	SmallAlert
}
