// Stand-in for UnityEngine.Time (Unity 4): simulated time advanced by EngineLoop.step.
namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}
}
