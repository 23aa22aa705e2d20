// Stand-in for Pathfinding.AstarData (A* Pathfinding 3.x): holds the scene's one grid graph.
namespace Pathfinding {
	public class AstarData {
		public GridGraph gridGraph = new GridGraph();
	}
}
