// Stand-in for CombineChildren (Unity Standard Assets): only a field type in Cfg; no meshes are combined.
using UnityEngine;

public class CombineChildren : MonoBehaviour {
}
