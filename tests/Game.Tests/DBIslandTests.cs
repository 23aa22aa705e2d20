/*
 * Builds a DBIsland with a headquarters, a gold mine carrying a resource feature and a tech centre
 * carrying a tech feature, then adds ships and one skill. It sends the island through ToMap, the
 * B2 writer and reader and DBIsland.parse. It checks that the lookups on the parsed copy still
 * work (Headquarters, TechCenterFeature, getShipNumbyBID) and that each building's feature keeps
 * its subclass.
 */
using System.Collections;
using System.IO;
using BIO2;
using Xunit;

namespace Game.Tests {
	public class DBIslandTests {
		[Fact]
		public void IslandSurvivesMapAndB2RoundTrip() {
			DBIsland island = new DBIsland();
			island.name = "test";
			island.gold = 1500;
			DBIslandGridCell hq = new DBIslandGridCell();
			hq.gIndex = 10;
			hq.gid = DBConstDefine.GID_BUILDING_HEADQUARTES;
			hq.lev = 3;
			island.layoutOfDock[hq.gIndex] = hq;
			DBIslandGridCell mine = new DBIslandGridCell();
			mine.gIndex = 20;
			mine.gid = DBConstDefine.GID_BUILDING_RES_GOLD;
			mine.lev = 1;
			mine.buildingFeatures = new DBBuildingFeatureRes() { resProc = 123 };
			island.layoutOfDock[mine.gIndex] = mine;
			DBIslandGridCell tech = new DBIslandGridCell();
			tech.gIndex = 30;
			tech.gid = DBConstDefine.GID_BUILDING_TECHNOLOGICAL_CENTRE;
			tech.lev = 1;
			DBBuildingFeatureTech ft = new DBBuildingFeatureTech();
			ft.techMapShip[1001] = 2;
			tech.buildingFeatures = ft;
			island.layoutOfDock[tech.gIndex] = tech;
			// The first two entries share gid 1001 and bid 7 (3 and 4 ships), and the third has
			// bid 8, so getShipNumbyBID(1001, 7) must add 3 + 4 = 7 and skip the bid 8 entry.
			island.ships.Add(new DBIslandUnit() { type = 1000, gid = 1001, bid = 7, num = 3 });
			island.ships.Add(new DBIslandUnit() { type = 1000, gid = 1001, bid = 7, num = 4 });
			island.ships.Add(new DBIslandUnit() { type = 1000, gid = 1001, bid = 8, num = 5 });
			// Skill counts are stored as encoded byte arrays, so the check below decodes them with
			// Utl.bio2Int.
			island.skills[3000] = Utl.int2Bio(2);

			MemoryStream ms = new MemoryStream();
			B2OutputStream.writeObject(ms, island.ToMap());
			ms.Position = 0;
			DBIsland back = DBIsland.parse((Hashtable)B2InputStream.readObject(ms));

			Assert.Equal("test", back.name);
			// After parsing, gold compares equal to a long, 1500L.
			Assert.Equal(1500L, back.gold);
			Assert.Equal(3, back.Headquarters.lev);
			Assert.Equal(7, back.getShipNumbyBID(1001, 7));
			Assert.Equal(2, Utl.bio2Int((byte[])back.skills[3000]));
			// The cell is looked up by the gIndex 20 it was stored under, and its feature must
			// still be a DBBuildingFeatureRes.
			DBBuildingFeatureRes fr = Assert.IsType<DBBuildingFeatureRes>(((DBIslandGridCell)back.layoutOfDock[20]).buildingFeatures);
			Assert.Equal(123L, fr.resProc);
			Assert.Equal(2, back.TechCenterFeature.techMapShip[1001]);
		}
	}
}
