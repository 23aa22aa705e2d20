namespace ServiceClientBuilder {
	/// <summary>
	/// 成就进度
	/// </summary>
	public class NAchievement {
		public int gid;
		public int localId;
		public bool isDraw; // 已领取
		public int val; // 进度

		public NAchievement () {
		}
	}
}
