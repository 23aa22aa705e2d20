// Stand-in for UnityEngine.Coroutine, WaitForSeconds and AsyncOperation (Unity 4): a running iterator and what it waits for.
using System.Collections;

namespace UnityEngine {
	public sealed class Coroutine {
		IEnumerator routine;
		object wait;
		float until;
		int frame;
		internal bool done;

		internal Coroutine(IEnumerator routine) {
			this.routine = routine;
		}

		// null 等下一帧；WaitForSeconds 等到时间；WWW 等到下载完；Coroutine 等它结束
		internal bool ready() {
			if (done || EngineLoop.frame <= frame) return false;
			if (wait is WaitForSeconds) return Time.time >= until;
			if (wait is WWW) return ((WWW)wait).isDone;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			// Any other yielded value resumes on the next step, an AsyncOperation included,
			// whereas Unity waits for an AsyncOperation to finish.
			return true;
		}

		internal void next() {
			try {
				done = !routine.MoveNext();
			} catch (System.Exception e) {
				Debug.LogError(e);
				done = true;
			}
			if (done) return;
			wait = routine.Current;
			frame = EngineLoop.frame;
			if (wait is WaitForSeconds) until = Time.time + ((WaitForSeconds)wait).seconds;
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// 只用作字段类型
	public class AsyncOperation {
	}
}
