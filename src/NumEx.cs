/*
 * Number helpers. They offer reversible masking of int and long values held in memory, a random
 * int in a closed range, string parsing that ignores culture and gives 0 on failure, and a shared
 * MemoryStream pool. The masks are drawn once per process, so a value encoded in one run can only
 * be decoded in that same run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Numerics;

/// <summary>
/// 数字工具。int2Bio/bio2Int 等把内存中的数值变形保存（防内存修改器搜索）：
/// 与本次运行随机生成的掩码异或后再循环左移，所以 encode(0) != 0，且每次运行结果不同。
/// </summary>
public static class NumEx {
	/// <summary>
	/// Random.Shared.Next() can return 0. OR-ing in a fixed bit keeps the mask nonzero, so
	/// int2Bio(0) equals rotl(mask, 7) and is never 0.
	/// </summary>
	static readonly int mask = Random.Shared.Next() | 0x10000;	// 非零
	/// <summary>
	/// The low 32 bits reuse the int mask and the high bits come from a second draw. Casting mask
	/// through uint stops sign extension from overwriting the high half.
	/// </summary>
	static readonly long maskL = ((long)Random.Shared.Next() << 32) | (uint)mask;

	public static AbstractObjectPool<MemoryStream> msPool = new MemoryStreamPool();

	class MemoryStreamPool : AbstractObjectPool<MemoryStream> {
		public override MemoryStream createObject(string key = null) {
			return new MemoryStream();
		}
	}

	/// <summary>
	/// Encoding XORs with mask and then rotates left by 7 bits through uint, so the top bits wrap
	/// around instead of being lost to the sign.
	/// </summary>
	public static int int2Bio(int v) {
		return (int)BitOperations.RotateLeft((uint)(v ^ mask), 7);
	}

	/// <summary>
	/// Decoding undoes the steps in reverse order: rotate right by the same 7 bits, then XOR the
	/// same mask, which cancels itself.
	/// </summary>
	public static int bio2Int(int enc) {
		return (int)BitOperations.RotateRight((uint)enc, 7) ^ mask;
	}

	/// <summary>
	/// This is the same scheme at 64 bits with maskL and a 13-bit rotation, and bio2Long reverses
	/// it.
	/// </summary>
	public static long Long2Bio(long v) {
		return (long)BitOperations.RotateLeft((ulong)(v ^ maskL), 13);
	}

	public static long bio2Long(long enc) {
		return (long)BitOperations.RotateRight((ulong)enc, 13) ^ maskL;
	}

	/// <summary>随机整数，包含 min 和 max。</summary>
	public static int NextInt(int min, int max) {
		// The upper bound of Random.Next is exclusive, hence max + 1. For example, NextInt(0, 3)
		// can return 0, 1, 2 or 3.
		return Random.Shared.Next(min, max + 1);
	}

	// 解析失败（null、""、非数字）返回 0；版本文件可能带换行，先 Trim；不受设备区域设置影响。
	public static int stringToInt(this string s) {
		int v;
		return int.TryParse(s == null ? null : s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	public static long stringToLong(this string s) {
		long v;
		return long.TryParse(s == null ? null : s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	public static double stringToDouble(this string s) {
		double v;
		// NumberStyles.Float with the invariant culture accepts a '.' decimal point and an
		// exponent, so "1.5e2" gives 150 on every device.
		return double.TryParse(s == null ? null : s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
	}
}
