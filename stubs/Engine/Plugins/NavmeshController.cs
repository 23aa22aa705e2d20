// Stand-in for NavmeshController (A* Pathfinding example script): AIPath2 only checks whether one is attached.
using UnityEngine;

public class NavmeshController : MonoBehaviour {
}
