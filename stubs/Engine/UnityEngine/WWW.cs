// Stand-in for UnityEngine.WWW (Unity 4): GET over HTTP in the background, or a file read from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW {
		static HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });  // 直连，不走 http_proxy
		volatile bool done;
		byte[] data = new byte[0];
		string err;

		// 没有协议的 URL 当作 http://；绝对路径或 file:// 从磁盘读
		public WWW(string url) {
			Task.Run(async () => {
				try {
					if (url.StartsWith("file://")) {
						data = File.ReadAllBytes(new Uri(url).LocalPath);
					} else if (Path.IsPathRooted(url)) {
						data = File.ReadAllBytes(url);
					} else {
						HttpResponseMessage res = await http.GetAsync(url.Contains("://") ? url : "http://" + url);
						data = await res.Content.ReadAsByteArrayAsync();
						if (!res.IsSuccessStatusCode) err = (int)res.StatusCode + " " + res.ReasonPhrase;
					}
				} catch (Exception e) {
					err = e.Message;
				}
				done = true;
			});
		}

		public bool isDone { get { return done; } }

		public string error { get { return done ? err : null; } }

		public byte[] bytes { get { return done ? data : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}
}
