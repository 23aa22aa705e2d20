// Stand-in for the game's TCP game server (frames as at the top of src/ServiceClientBuilder/Tcp.cs),
// on 127.0.0.1, accounts in memory. Answers login (by uid, player), registration, mail, chat, the
// daily login reward, heart and going off line for real; every other request gets succ 0 and no
// data. A new account gets a new user record and a copy of the starting island npc/0.npc.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BIO2;
using ServiceClientBuilder;

public class GameServer {
	public long queueS;	// >0: 每个账号第一次 loginUPlayer 排队这么多秒 (succ -20)
	public Hashtable requests = Hashtable.Synchronized(new Hashtable());	// 方法名 -> 最后一次的参数
	public ArrayList accounts = ArrayList.Synchronized(new ArrayList());
	public ArrayList serviceMails = ArrayList.Synchronized(new ArrayList());	// 客服邮件 (type 3)

	public class Account {
		public int pid;
		public string uid, pwd;
		public DBUser user;
		public DBIsland island;
		public ArrayList mails = new ArrayList();	// NMail
		public int loginDay;	// 第几天登录
		public long lastDay = -1;	// 上次登录的日子 (UTC)
		public bool queued;
	}

	class Session {
		public NetworkStream s;
		public Account acc;
	}

	int port;
	string npcFile;
	TcpListener listener;
	ArrayList sessions = ArrayList.Synchronized(new ArrayList());
	int nextMid = 1;

	public GameServer(int port, string npcFile) {
		this.port = port;
		this.npcFile = npcFile;
	}

	public void start() {
		listener = new TcpListener(IPAddress.Loopback, port);
		Gate.accept(listener, serve);
	}

	/// <summary> 停服: 关掉监听和所有连接 (账号留着, start() 再开)
	/// </summary>
	public void stop() {
		listener.Stop();
		foreach (Session ss in sessions.ToArray()) {
			ss.s.Close();
		}
	}

	void serve(TcpClient c) {
		Session ss = new Session() { s = c.GetStream() };
		sessions.Add(ss);
		try {
			while (true) {
				B2InputStream.readInt(ss.s);
				Hashtable req = (Hashtable)B2InputStream.readObject(ss.s);
				string m = (string)req["m"];
				ArrayList args = (ArrayList)req["args"];
				requests[m] = args;
				Console.WriteLine("game: " + m + " " + args.Count + " args");
				lock (this) {
					handle(ss, m, args);
				}
			}
		} catch (Exception e) {
			Console.WriteLine("game: " + e.Message);
		}
		sessions.Remove(ss);
		c.Close();
	}

	void handle(Session ss, string m, ArrayList args) {
		string on = "on" + char.ToUpper(m[0]) + m.Substring(1);
		switch (m) {
		case "loginUserByUid": {
			string uid = (string)args[0], pwd = (string)args[2], uname = (string)args[3];
			Account a = find(uid);
			if (!string.IsNullOrEmpty(pwd) && (a == null || a.pwd != pwd)) {
				send(ss, on, -1, null);
				return;
			}
			if (a == null) {
				a = create(uid, pwd, uname);
			}
			Hashtable p = new Hashtable();
			p["pid"] = a.pid;
			send(ss, on, 0, new ArrayList() { p });
			return;
		}
		case "loginUPlayer": {
			Account a = byPid((int)args[0]);
			if (queueS > 0 && !a.queued) {
				a.queued = true;
				send(ss, on, -20, queueS);
				return;
			}
			long today = DateTime.UtcNow.Ticks / TimeSpan.TicksPerDay;
			if (a.lastDay != today) {
				a.lastDay = today;
				a.loginDay++;
				a.user.needLoginReward = true;
			}
			ss.acc = a;
			Hashtable user = a.user.ToMap();
			user["loginDay"] = a.loginDay;
			ArrayList mails = new ArrayList();
			foreach (NMail x in a.mails) {
				mails.Add(x.toMap());
			}
			Hashtable o = new Hashtable();
			o["user"] = user;
			o["island"] = a.island.ToMap();
			o["mails"] = mails;
			send(ss, on, 0, o);
			return;
		}
		case "cmRegist": {
			string uid = (string)args[2] + "_" + (string)args[0];
			if (find(uid) != null) {
				send(ss, on, -1, null);
				return;
			}
			create(uid, (string)args[1], (string)args[0]);
			send(ss, on, 0, null);
			return;
		}
		case "cmRegistFast": {
			string name = "u" + (1000 + accounts.Count), pwd = new Random().Next(100000, 999999).ToString();
			create((string)args[0] + "_" + name, pwd, name);
			send(ss, on, 0, new ArrayList() { name, pwd });
			return;
		}
		case "sendMail": {
			NMail mail = NMail.parse((Hashtable)args[0]);
			mail.mid = nextMid++;
			mail.isRead = false;
			mail.fromPName = ss.acc == null ? null : ss.acc.island.name;	// 发件人 = 当前玩家
			Account to = byName(mail.toPName);
			if (mail.type == 3) {
				serviceMails.Add(mail);
			} else if (mail.type == 1) {
				foreach (Account a in accounts) {
					a.mails.Add(mail);
				}
			} else if (to != null) {
				to.mails.Add(mail);
			} else {
				send(ss, on, -1, null);
				return;
			}
			send(ss, on, 0, null);
			return;
		}
		case "readNMail":
			if (ss.acc != null) {
				foreach (NMail x in ss.acc.mails) {
					if (x.mid == (int)args[0]) {
						x.isRead = true;
					}
				}
			}
			break;
		case "sendChat":
			foreach (Session other in sessions.ToArray()) {
				if (other.acc != null) {
					send(other, "onChat", 0, new ArrayList() { args[0] });
				}
			}
			return;
		case "rewardDay":
			if (ss.acc != null) {
				reward(ss.acc, (ArrayList)((Hashtable)args[0])["lists"]);
			}
			break;
		case "downLine":
			ss.acc = null;
			break;
		}
		send(ss, on, 0, null);
	}

	// 奖励记到存着的玩家上: 2 宝石, 3 金, 4 油, 5 船, 6 工程师, 7 魔法, 9 英雄碎片
	void reward(Account a, ArrayList list) {
		foreach (Hashtable r in list) {
			int type = (int)r["type"], val = (int)r["val"], gid = (int)r["gid"];
			switch (type) {
			case 2: a.user.crystal += val; break;
			case 3: a.island.gold += val; break;
			case 4: a.island.oil += val; break;
			case 5:
				DBIslandUnit u = new DBIslandUnit();
				u.type = 1000;
				u.gid = gid;
				u.bid = (int)r["bcid"];
				u.num = val;
				u.lev = 1;
				a.island.ships.Add(u);
				break;
			case 6: a.user.maxOrderNum += val; break;
			case 7: a.island.skills[gid] = Utl.int2Bio(Utl.bio2Int(a.island.skills[gid] as byte[]) + val); break;
			case 9:
				DBHeroPatch p = a.user.heroPatchs[gid] as DBHeroPatch ?? new DBHeroPatch() { gid = gid };
				p.num += val;
				a.user.heroPatchs[gid] = p;
				break;
			}
		}
		a.user.needLoginReward = false;
	}

	Account create(string uid, string pwd, string name) {
		Account a = new Account() { pid = accounts.Count + 1, uid = uid, pwd = pwd };
		a.user = DBUser.instance(a.pid, 1);
		a.island = DBIsland.parse((Hashtable)B2InputStream.readObject(new MemoryStream(File.ReadAllBytes(npcFile))));
		a.island.name = string.IsNullOrEmpty(name) ? "Player" + a.pid : name;
		accounts.Add(a);
		return a;
	}

	public Account find(string uid) {
		foreach (Account a in accounts) {
			if (a.uid == uid) return a;
		}
		return null;
	}

	Account byPid(int pid) {
		return (Account)accounts[pid - 1];
	}

	Account byName(string name) {
		foreach (Account a in accounts) {
			if (a.island.name == name) return a;
		}
		return null;
	}

	static void send(Session ss, string i, int succ, object o) {
		Hashtable a = new Hashtable();
		a["i"] = i;
		a["s"] = succ;
		a["o"] = o;
		byte[] frame = DBUtl.createMessage(a);
		lock (ss) {
			try {
				ss.s.Write(frame, 0, frame.Length);
			} catch (Exception) {
			}
		}
	}
}
