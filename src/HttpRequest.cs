/*
 * Posts a byte body over the scheme set in CFG.HTTP and retries after any exception or non-success
 * status, logging each failure to Unity's error log. One client with a 10-second timeout serves
 * every try and is disposed with its handler at the end.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;

/// <summary>
/// 同步 HTTP POST。使用环境变量 http_proxy（或 HTTP_PROXY）指定的代理，每次调用时读取。
/// </summary>
public class HttpRequest {
	// 把 body POST 到 http://host:port/path，返回应答内容；最多尝试 tries 次，都失败时返回 null。
	public static byte[] httpRequest(string host, int port, string path, byte[] body, int tries) {
		string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
		HttpClientHandler handler = new HttpClientHandler();
		if (!string.IsNullOrEmpty(proxy)) {
			handler.Proxy = new WebProxy(proxy);
			handler.UseProxy = true;
		}
		using (HttpClient client = new HttpClient(handler)) {
			client.Timeout = TimeSpan.FromSeconds(10);
			string url = CFG.HTTP + "://" + host + ":" + port + "/" + path.TrimStart('/');
			for (int i = 0; i < tries; i++) {
				try {
					// A fresh message is built on each try because a sent HttpRequestMessage
					// cannot be sent again. A tries value of 0 or less sends nothing and returns
					// null.
					HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url);
					req.Content = new ByteArrayContent(body);
					using (HttpResponseMessage resp = client.Send(req)) {
						resp.EnsureSuccessStatusCode();
						MemoryStream ms = new MemoryStream();
						resp.Content.ReadAsStream().CopyTo(ms);
						return ms.ToArray();
					}
				} catch (Exception e) {
					UnityEngine.Debug.LogError(e);
				}
			}
		}
		return null;
	}
}
