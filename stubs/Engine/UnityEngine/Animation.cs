// Stand-in for UnityEngine animation (Unity 4): Animator (parameters kept, nothing animates), AnimationCurve with Keyframe, HideInInspector.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetInteger(string name, int value) {
			ints[name] = value;
		}
	}

	public struct Keyframe {
		public float time, value;

		public Keyframe(float time, float value) {
			this.time = time;
			this.value = value;
		}
	}

	// 关键帧间线性插值。曲线本来在 Inspector 里编辑，数据缺失，所以默认曲线在 [0,1] 上恒为 1
	[Serializable]
	public class AnimationCurve {
		public Keyframe[] keys;

		/// <summary>
		/// Unity's parameterless constructor makes a curve with no keys, which evaluates to 0; this
		/// stub's default curve is flat at 1.
		/// </summary>
		public AnimationCurve() : this(new Keyframe(0, 1), new Keyframe(1, 1)) {
		}

		public AnimationCurve(params Keyframe[] keys) {
			this.keys = keys;
		}

		/// <summary>
		/// Straight lines between keys here, while Unity interpolates with each key's tangents, so
		/// values between keys can differ; keys (0,0) and (1,1) give 0.5 at time 0.5 in this stub.
		/// </summary>
		public float Evaluate(float time) {
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys[i].time) {
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
