// 游戏服务器连接 (TCP). 报文 = DBUtl.createMessage(obj): B2 int 长度 + B2 对象.
// 请求 (客户端 → 服务器): Hashtable { "m": Dispatcher 方法名, "args": ArrayList 参数 (按顺序; N* 消息为其 toMap()) }
// 应答/推送 (服务器 → 客户端): Hashtable { "i": interfaceName ("on" + 方法名首字母大写), "s": succ (int: 0 成功, -20 排队, 其他失败), "o": 结果 }
//   onLoginUPlayer  succ 0:   o = { "user": DBUser.ToMap(), "island": DBIsland.ToMap(), "mails": ArrayList of NMail.toMap() }
//   onLoginUPlayer  succ -20: o = long 排队等待时间
//   onLoginUserByUid succ 0:  o = ArrayList of NPlayer map { "pid": int }
//   onCmRegistFast  succ 0:   o = ArrayList [name, passwd]
//   onChat (推送)   succ 0:   o = ArrayList of NChat.toMap(), 进 DBUtl.addChat, 不交给界面
// 本地事件: 连上 → "connectCallback" succ 0; 连不上 → "outofNetConnect" succ -1; 连上后断线 → Main.self.onOffline()
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using BIO2;

namespace ServiceClientBuilder {
	public class Tcp {
		public Dispatcher dispacher;
		public bool connected { get; set; }

		string host;
		int port;
		TcpClient client; // 当前连接; stop() 后为 null
		NetworkStream stream;
		Queue<NAbsPanel.OnNetWorkData> answers = new Queue<NAbsPanel.OnNetWorkData> (); // 读线程 → 主线程
		bool offline; // 断线标记, poll() 在主线程通知 Main

		public Tcp () {
		}

		public void init (string host, int port) {
			this.host = host;
			this.port = port;
			dispacher = new Dispatcher (this);
		}

		/// <summary>
		/// 后台线程连接, 然后读应答.
		/// </summary>
		public void connect (object state) {
			Thread t = new Thread (run);
			t.IsBackground = true;
			t.Start ();
		}

		public void connectCallback (bool ok) {
			if (!ok) {
				connected = false;
			}
			add (new NAbsPanel.OnNetWorkData () { interfaceName = ok ? "connectCallback" : "outofNetConnect", succ = ok ? 0 : -1 });
		}

		public void stop () {
			TcpClient c = client;
			client = null;
			stream = null;
			connected = false;
			if (c != null) {
				c.Close ();
			}
		}

		void run () {
			TcpClient c = new TcpClient ();
			NetworkStream s;
			try {
				c.Connect (host, port);
				s = c.GetStream ();
			} catch (Exception) {
				c.Close ();
				connectCallback (false);
				return;
			}
			client = c;
			stream = s;
			connectCallback (true);
			try {
				while (true) {
					B2InputStream.readInt (s); // 长度; 对象紧随其后
					Hashtable a = (Hashtable)B2InputStream.readObject (s);
					add (new NAbsPanel.OnNetWorkData () { interfaceName = (string)a ["i"], succ = (int)a ["s"], obj = a ["o"] });
				}
			} catch (Exception) {
				c.Close ();
				if (client == c) { // 不是 stop() 关的
					client = null;
					stream = null;
					connected = false;
					lock (answers) {
						offline = true;
					}
				}
			}
		}

		void add (NAbsPanel.OnNetWorkData d) {
			lock (answers) {
				answers.Enqueue (d);
			}
		}

		/// <summary>
		/// 发一个报文; 断线时丢弃 (读线程负责通知断线).
		/// </summary>
		public void write (byte[] frame) {
			NetworkStream s = stream;
			if (s == null) {
				return;
			}
			try {
				s.Write (frame, 0, frame.Length);
			} catch (Exception) {
			}
		}

		/// <summary>
		/// 主线程调用 (NAbsPanel.Update): 取下一个应答, 先把服务器结构转成游戏结构; 没有则 null.
		/// </summary>
		public NAbsPanel.OnNetWorkData poll () {
			NAbsPanel.OnNetWorkData d = null;
			bool off;
			lock (answers) {
				off = offline;
				offline = false;
				if (answers.Count > 0) {
					d = answers.Dequeue ();
				}
			}
			if (off) {
				Main.self.onOffline ();
			}
			if (d == null || d.succ != 0) {
				return d;
			}
			switch (d.interfaceName) {
			case "onLoginUPlayer":
				Hashtable o = (Hashtable)d.obj;
				GlVar.userInfor = DBUser.parse ((Hashtable)o ["user"]);
				GlVar.islandInfor = DBIsland.parse ((Hashtable)o ["island"]);
				GlVar.mails.Clear ();
				foreach (Hashtable m in (ArrayList)o ["mails"]) {
					GlVar.mails.Add (NMail.parse (m));
				}
				break;
			case "onLoginUserByUid":
				ArrayList players = new ArrayList ();
				foreach (Hashtable m in (ArrayList)d.obj) {
					players.Add (NPlayer.parse (m));
				}
				d.obj = players;
				break;
			case "onChat":
				ArrayList chats = new ArrayList ();
				foreach (Hashtable m in (ArrayList)d.obj) {
					chats.Add (NChat.parse (m));
				}
				DBUtl.addChat (chats);
				GlVar.isGetNewChat = true;
				return poll ();
			}
			return d;
		}
	}
}
