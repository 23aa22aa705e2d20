// Stand-in for Pathfinding.OnPathDelegate (A* Pathfinding 3.x): the callback of a finished path.
namespace Pathfinding {
	public delegate void OnPathDelegate(Path p);
}
