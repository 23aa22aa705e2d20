using Xunit;

namespace Game.Tests {
	public class DBUtlTests {
		[Fact]
		public void GemPricesFollowTheSegments() {
			Assert.Equal(3, DBUtl.resToGems(550));
			Assert.Equal(6, DBUtl.resToGems(1675)); // 675/450 + 5 = 6.5, rounded half to even
			// 20000000 = 2 * 8001000 + 3998000: round(2998000/3750 + 600) = 1399, round(7001000/3750 + 600) = 2467 → 1399 + 2 * 2467
			Assert.Equal(6333, DBUtl.resToGems(20000000));

			Assert.Equal(10, DBUtl.timeToGems(1800));
			// two days: floor((172800 - 86400) / (518400 / 740) + 260) = floor(123.33 + 260)
			Assert.Equal(383, DBUtl.timeToGems(172800));
		}

		[Fact]
		public void CupsForAttackerAndDefender() {
			// attacker 1200 vs 1000 wins with 3 stars: Sa = 1/(1+10^-0.5) = 0.7597, 1200 + 60 * 0.2403 = 1214.4
			Assert.Equal(1214, DBUtl.getCups(1200, 1000, 3, true));
			// equal ratings, 1 star: 1000 + 60 * 0.5 / 3 = 1010
			Assert.Equal(1010, DBUtl.getCups(1000, 1000, 1, true));
			// defender at 1000 loses (BR passes 0): Sb = 0.2403, 1000 - 40 * 0.2403 = 990.4, truncated
			Assert.Equal(990, DBUtl.getCups(1200, 1000, 0, false));
			// defender holds (BR passes 1): 1000 + 40 * 0.7597 = 1030.4
			Assert.Equal(1030, DBUtl.getCups(1200, 1000, 1, false));
		}
	}
}
