using System.Collections;
using Xunit;

namespace Game.Tests {
	public class DBUtlTests {
		[Fact]
		public void GemPricesFollowTheSegments() {
			Assert.Equal(1, DBUtl.resToGems(0));
			Assert.Equal(3, DBUtl.resToGems(550));
			Assert.Equal(1667, DBUtl.resToGems(5000000)); // round(4000000/3750 + 600)
			Assert.Equal(3000, DBUtl.resToGems(10000000));
			Assert.Equal(6, DBUtl.resToGems(1675)); // 675/450 + 5 = 6.5, rounded half to even
			// 20000000 = 2 * 8001000 + 3998000: round(2998000/3750 + 600) = 1399, round(7001000/3750 + 600) = 2467 → 1399 + 2 * 2467
			Assert.Equal(6333, DBUtl.resToGems(20000000));

			Assert.Equal(1, DBUtl.timeToGems(-5));
			Assert.Equal(10, DBUtl.timeToGems(1800));
			// two weeks, no cap: the day-to-week slope goes on, floor((1209600 - 86400) / (518400 / 740) + 260)
			Assert.Equal(1863, DBUtl.timeToGems(1209600));
			// two days: floor((172800 - 86400) / (518400 / 740) + 260) = floor(123.33 + 260)
			Assert.Equal(383, DBUtl.timeToGems(172800));
		}

		[Fact]
		public void CupsForAttackerAndDefender() {
			// attacker 1200 vs 1000 wins with 3 stars: Sa = 1/(1+10^-0.5) = 0.7597, 1200 + 60 * 0.2403 = 1214.4
			Assert.Equal(1214, DBUtl.getCups(1200, 1000, 3, true));
			// equal ratings, 1 star: 1000 + 60 * 0.5 / 3 = 1010
			Assert.Equal(1010, DBUtl.getCups(1000, 1000, 1, true));
			// 0 stars: 1000 + 60 * (0 - 0.5); a defender's stars are not scaled: 1000 + 40 * 0.5
			Assert.Equal(970, DBUtl.getCups(1000, 1000, 0, true));
			Assert.Equal(1020, DBUtl.getCups(1000, 1000, 3, false));
			// defender at 1000 loses (BR passes 0): Sb = 0.2403, 1000 - 40 * 0.2403 = 990.4, truncated
			Assert.Equal(990, DBUtl.getCups(1200, 1000, 0, false));
			// defender holds (BR passes 1): 1000 + 40 * 0.7597 = 1030.4
			Assert.Equal(1030, DBUtl.getCups(1200, 1000, 1, false));
		}
	
		static DBIsland hq(int lev) {
			DBIsland island = new DBIsland();
			island.layoutOfDock[1] = new DBIslandGridCell() { gIndex = 1, gid = DBConstDefine.GID_BUILDING_HEADQUARTES, lev = lev };
			return island;
		}

		[Fact]
		public void LootShareRenownAndExperienceLevels() {
			int[] shares = new int[9];
			for (int lev = 1; lev <= 9; lev++) shares[lev - 1] = DBUtl.robCoefficient(hq(5), hq(lev));
			// target 4 levels below → 5 %, ... , 3 or more above → 200 %
			Assert.Equal(new[] { 5, 25, 50, 90, 100, 110, 150, 200, 200 }, shares);

			// sorted largest first: 1000 * 0.8 + 2 * 10 * 0.8 + 5 * 10 * 0.7 + 7 * 10 * 0.6 + 10 * 0.2
			ArrayList renown = new ArrayList();
			for (int i = 0; i < 15; i++) renown.Add(10);
			renown.Add(1000);
			Assert.Equal(895, DBUtl.getAllianceRenown(renown));
			Assert.Equal(0, DBUtl.getAllianceRenown(null));

			int left;
			Assert.Equal(100, DBUtl.getJYbyLev(3));
			Assert.Equal(1, DBUtl.getJYtoLev(0, out left));
			Assert.Equal(2, DBUtl.getJYtoLev(149, out left)); // 149 - 50
			Assert.Equal(99, left);
			Assert.Equal(3, DBUtl.getJYtoLev(150, out left));
			Assert.Equal(0, left);
		}
	}
}
