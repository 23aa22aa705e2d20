/*
 * Computes the HMAC-SHA1 signature of plain under key, turning both strings into bytes through
 * Toolkit.EnDe.text before hashing.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// 请求签名：HMAC-SHA1(key, plain)，UTF-8，结果为小写十六进制（40 个字符）。需先调用 Toolkit.EnDe.init()。
/// </summary>
public class EnAndDecryption {
	public static string encoder(string plain, string key) {
		return Convert.ToHexStringLower(HMACSHA1.HashData(Toolkit.EnDe.text.GetBytes(key), Toolkit.EnDe.text.GetBytes(plain)));
	}
}
