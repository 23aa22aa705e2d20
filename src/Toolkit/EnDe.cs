/*
 * Holds the shared text encoding, which init sets to UTF-8 with an empty preamble, so no
 * byte-order mark.
 */
using System.Text;

namespace Toolkit {
	/// <summary>
	/// 加解密的一次性初始化（Main.Start 在任何请求之前调用）：准备签名使用的文本编码。
	/// </summary>
	public static class EnDe {
		public static Encoding text;

		public static void init() {
			text = new UTF8Encoding(false);
		}
	}
}
