/// <summary> 选中建筑周围的四向移动箭头
/// </summary>
public class SFourWayArrow {
	/// <summary> 隐藏箭头(箭头只是美术，没有可隐藏的)
	/// </summary>
	public static void hide() {
	}
}
