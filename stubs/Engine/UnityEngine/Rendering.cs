// Stand-in for UnityEngine rendering (Unity 4): Camera, RenderSettings, Material, Shader, LineRenderer (keeps its end points) — nothing is drawn.
namespace UnityEngine {
	public class Camera : Behaviour {
		// 正交相机，一像素一单位：从相机平面上的屏幕点沿相机朝向
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.forward);
		}
	}

	public static class RenderSettings {
		public static bool fog;
		public static Material skybox;
	}

	public class Material : Object {
		public Shader shader;
	}

	public class Shader : Object {
		public static Shader Find(string name) {
			return new Shader { name = name };
		}
	}

	// 线不画出来，只记下两个端点
	public class LineRenderer : Component {
		public Vector3[] points = new Vector3[2];

		public void SetColors(Color start, Color end) {
		}

		public void SetPosition(int index, Vector3 position) {
			points[index] = position;
		}
	}
}
