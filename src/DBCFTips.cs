using System.Collections;

/// <summary>
/// 加载提示配置表的查询
/// </summary>
public static class DBCFTips {

	/// <summary>
	/// 随机一条提示(表不能为空)
	/// </summary>
	public static DBTips getRandom(){
		DBCFTipsData.init();
		return (DBTips)DBCFTipsData.datas[NumEx.NextInt(0, DBCFTipsData.datas.Count - 1)];
	}
}
