// Stand-in for UnityEngine physics (Unity 4): Physics (no colliders; Raycast hits only the ground, the plane y = 0), Ray, RaycastHit, LayerMask, Rigidbody, Collider, CharacterController.
namespace UnityEngine {
	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			if (ray.direction.y >= 0 == ray.origin.y >= 0) return false;
			hitInfo.point = ray.origin - ray.direction * (ray.origin.y / ray.direction.y);
			return true;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	// 没有物理：力不起作用
	public class Rigidbody : Component {
		public void AddForce(Vector3 force) {
		}
	}

	public class Collider : Component {
	}

	public class CharacterController : Collider {
		public float height = 2;

		// 按速度移动一帧（不算重力和碰撞），总在地面上
		public bool SimpleMove(Vector3 speed) {
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}
}
