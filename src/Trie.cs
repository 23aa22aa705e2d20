/*
 * Masks banned words in text. Add walks or creates one node per lower-cased character and marks
 * the last one; filter tries each start, keeps the longest marked ending, stars it out, then
 * resumes after it.
 */
using System.Collections.Generic;

/// <summary>
/// 敏感词过滤（单例）。匹配不区分大小写（按 ToLowerInvariant 比较）；
/// 每个位置取最长的匹配词，用同样长度的 '*' 替换。
/// </summary>
public class Trie {
	static Trie self = new Trie();

	class Node {
		public Dictionary<char, Node> next = new Dictionary<char, Node>();
		public bool isEnd;
	}

	Node root = new Node();

	public static Trie getInstanse() {
		return self;
	}

	public void Add(string word) {
		if (string.IsNullOrEmpty(word)) {
			return;
		}
		Node n = root;
		foreach (char c in word) {
			char k = char.ToLowerInvariant(c);
			Node t;
			if (!n.next.TryGetValue(k, out t)) {
				t = new Node();
				n.next[k] = t;
			}
			n = t;
		}
		n.isEnd = true;
	}

	public string filter(string text) {
		char[] ret = text.ToCharArray();
		int i = 0;
		while (i < ret.Length) {
			Node n = root;
			int len = 0;
			// With the words "ab" and "abc", the text "xabcd" gives len 2 and then 3 from index 1,
			// so "abc" becomes "***" and the result is "x***d".
			for (int j = i; j < ret.Length && n.next.TryGetValue(char.ToLowerInvariant(text[j]), out n); j++) {
				if (n.isEnd) {
					len = j - i + 1;
				}
			}
			if (len == 0) {
				i++;
				continue;
			}
			for (int j = i; j < i + len; j++) {
				ret[j] = '*';
			}
			i += len;
		}
		return new string(ret);
	}
}
