/*
 * Runs the loading screen from the version check to the first game panel. refreshPanel schedules
 * checkVersion, which asks the gate server for the client version. When no upgrade is needed, it
 * shows the notice, loads three config tables and fetches the server list. getServerState then
 * picks a server and calls doRefreshPanel. That either loads the island at once or goes through
 * procChl and init, which connect to the network or read local island data. Network replies come
 * back through procNetwork. Each login step moves the percent label forward, and the player login
 * starts island loading, which ends in showMainUI or showGuidUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class NPanelLoading : NAbsPanel {
	public const string pName = "PanelLoading";
	public UILabel LabelVersion;
	public UILabel LabelTips;
	public UILabel labelPersent;
	public UISprite sp_loading;
	public UISprite sp_logo;
	/// <summary>
	/// Set once island data or the player login is ready; doRefreshPanel needs it true together
	/// with isNetwork false to go straight to island loading.
	/// </summary>
	public bool isFinishInit = false;
	private bool isCheckLoadLevelFinish = false;
	public AsyncOperation async;
	/// <summary>
	/// Progress step count from 0 to 10, shown as ten times its value; showPanel resets it.
	/// </summary>
	private int persent = 0;
	/// <summary>
	/// Stops doCheckVersion from starting the config loaders again on a retry; loadActivityCfg sets
	/// it, and so does loadShipsCfg, only when their parsed data is non-empty.
	/// </summary>
	private bool isFinishLoadActivityCfg = false;
	
	public static NPanelLoading self() {
		return (NPanelLoading)NPanelManager.getPanel(pName);
	}

	
	/// <summary>
	/// Runs as a coroutine so callers can start it with StartCoroutine; it picks a network login or
	/// the local GlVar.init path with finishGetIsland as the callback.
	/// </summary>
	IEnumerator init() {
		if(Cfg.self.isNetwork){
			connectServer();
		} else {
			GlVar.init(finishGetIsland);
		}
		yield return null;
	}
	
	private void connectServer() {
		Net.connect();
	}
	
	/// <summary>
	/// Callback for local island data. In taste mode the island name is replaced by a localized
	/// string. guid_step 1 selects the guide island unless isWelratro is set, which instead turns
	/// on newGuidMode and loads the normal island.
	/// </summary>
	private void finishGetIsland(object obj) {
		GlVar.islandInfor = (DBIsland)obj;
		if(GlVar.isTasteMode) {
			GlVar.islandInfor.name = Utl.getLocString("TasteMode");
		}
		isFinishInit = true;
		if(GlVar.userInfor.guid_step == 1) {
			if(Cfg.self.isWelratro) {
				GlVar.newGuidMode = true;
				StartCoroutine(loadIsland());
			} else {
				StartCoroutine(loadIslandGuid());
			}
		} else {
			StartCoroutine(loadIsland());
		}
	}

	void  Update ()
    {
        // base.Update keeps the panel base behaviour running; the spinner turns 5 degrees per
        // frame, so its speed follows the frame rate.
        base.Update();
        sp_loading.transform.Rotate(Vector3.back,5);
	}
	/// <summary>
	/// Also called by name through Invoke, so renaming it breaks those string calls. The clamp
	/// keeps extra calls harmless: 12 calls still show "100%".
	/// </summary>
	void refreshPersent(){
		persent++;
		persent=persent>10?10:persent;
		labelPersent.text=(persent*10)+"%";
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data)
	{
		// The busy indicator is hidden for every reply, whether it succeeded or not.
		NHotWheel.hide();
		if(data.succ == 0) {
			if(data.interfaceName == "connectCallback") {
				refreshPersent();
				// After connecting, logs in with an empty account and password, identified by the
				// device ids, channel "uc" and the server chosen in getServerState.
				Net.loginUser(string.Empty,string.Empty,Utl.uid(),Utl.uuid(), "uc", SystemInfo.deviceModel, Cfg.self.serverID);
			} else if(data.interfaceName == "onLoginUserByUid") {
				refreshPersent();
				ArrayList list = data.obj as ArrayList;
				// Only the first player in the reply is used; a null or empty list logs an error
				// and the login chain stops here with no retry.
				if(list!=null && list.Count>0) { 
					ServiceClientBuilder.NPlayer p = list[0] as ServiceClientBuilder.NPlayer;
					Net.loginPlayer(p.pid);
				} else {
					Debug.LogError("Login failed!");
				}
			} else if(data.interfaceName == "onLoginUPlayer") {
				refreshPersent();

				DBPrefsTask.setLoginDate(Utl.nowMS().ToString());

				isFinishInit = true;
				if(GlVar.userInfor.guid_step == 1) {
					GlVar.newGuidMode = true;
					StartCoroutine(loadIsland());
				} else {
					StartCoroutine(loadIsland());
				}
				// ToFileTime counts 100 ns ticks, so dividing by TicksPerMillisecond (10000) gives
				// milliseconds on the same epoch.
				UICamera.lastTouchTime = DateTime.Now.ToFileTime() / TimeSpan.TicksPerMillisecond;
				
				Main.self.startCheckAnybody();

				int mainAttrValue = GlVar.userInfor.lev;
				int guanqia = 0;
				// Only the returned value is sent; the level number written to guanqia is not
				// used.
				int jythreeDivide = DBUtl.getJYtoLev (mainAttrValue, out guanqia, 0);
				PlfUCAnd.self.submitExtendData(GlVar.userInfor.uid + "", GlVar.islandInfor.name,
				                              jythreeDivide+"",  "0",  "");
				// Local notifications run only on Android and iOS; cancelAll before scheduling
				// leaves just one pending login reminder after repeated logins.
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
					PushMsgLocal.init(GlVar.userInfor.uid.ToString());
					string pushMsg = Utl.getLocString("PushLogin");
					PushMsgLocal.cancelAll();
					PushMsgLocal.scheduleLocalNotification(pushMsg, 86400L);
				}
			} else if (data.interfaceName == "onLoginQH360") {
				ArrayList rList =(ArrayList)data.obj;
				if( rList.Count > 1 )
				{
					string sid = (string)rList[1];
				}
			}
		}  else if(data.interfaceName.Equals("onLoginUPlayer") && data.succ==-20 ){
				NPanelWaiting4Login.self().init((long)data.obj);
				NPanelManager.showTopPanel(NPanelWaiting4Login.self(),true,true);
		} else if(data.interfaceName == "outofNetConnect") {
			NPanelAlert.show(AlertSize.SmallAlert, Utl.getLocString("NetworkFailed"), "TasteMode", gotoTasteMode, "Retry", this.refreshPanel, true);
		}
	}
	
	/// <summary>
	/// With isNetwork false, doRefreshPanel either loads the island at once (if isFinishInit is
	/// already set) or goes through procChl, after which init takes the local GlVar.init path.
	/// </summary>
	private void gotoTasteMode() {
		GlVar.isTasteMode = true;
		Cfg.self.isNetwork = false;
		this.doRefreshPanel();
	}

	private void doRefreshPanel() {
		// Called after delays and from callbacks, so it does nothing once the panel is no longer
		// active.
		if (this.isActive == false){
			return;
		}
		try {
			GlVar.gameMode = GameMode.normal;
			if(isFinishInit && Cfg.self.isNetwork == false) {
				if(GlVar.userInfor.guid_step == 1) {
					StartCoroutine(loadIslandGuid());
				} else {
					StartCoroutine(loadIsland());
				}
			} else {
				procChl ();
			}
		} catch(Exception e) {
			Debug.LogError(e);
		}
	}
	

	
	public override void refreshPanel()
    {
		// Skipped when the Welratro login SDK panel has already finished its login.
		if(Cfg.self.isWelratro && PlfWELRATRO.self.isUseLoginSDK && NPanelLogin4FA.self.isFinishLogin) {
			return;
		}
		if(NPanelLogin.self.isFinishLogin) {	// 账号登录界面已登录, 交回的结果在本界面继续 (不再检查版本、用设备号登录)
			return;
		}
		if(this.isActive == false){
			return;
		}
		if(Cfg.self.isWelratro == true){
			Utl.setSpriteFit(sp_logo,"loading_LoadingFa");

		}else{
			Utl.setSpriteFit(sp_logo,"loading_logo04");

		}
		LabelVersion.text = PStr.begin().a(Utl.getLocString("Version")).a(": ").a(CVersion.version).end();
		// Every refresh, including Retry from the alerts, puts the game back into online mode
		// before checking the version.
		GlVar.isTasteMode = false;
		Cfg.self.isNetwork = true;
	
		if(Cfg.self.isNetwork){
			// Invoke takes the method name as a string, so checkVersion must keep this name.
			base.Invoke("checkVersion",				      0.5f);
		} else {
			base.Invoke("doRefreshPanel",                 1.0f);
		}
	}
	
	
	/// <summary>
	/// Picks the local version from persistent storage first, then from streamingAssets. On
	/// Android, streamingAssets is read with WWW instead of File. A failed server query leaves nVer
	/// at "0", so the cached copy is used. The table is downloaded only when the server version is
	/// strictly higher, for example local 3 against server 5; a good download writes both the
	/// version and the data to persistent storage for the next run. The bytes are read by BIO2 as a
	/// list of Hashtables, each parsed into a DBActivity. Missing or empty data leaves DBCFActivity
	/// uninitialized.
	/// </summary>
	IEnumerator loadActivityCfg() {
		string fver = Application.persistentDataPath + "/cfgActivityVer.txt";
		string ver = string.Empty;
		WWW www;
		if(File.Exists(fver)) {
			ver = File.ReadAllText(fver);
		} else {
			fver = Application.streamingAssetsPath + "/cfgActivityVer.txt";
			if(Application.platform == RuntimePlatform.Android) {
				www = new WWW(fver);
				yield return www;
				ver = www.text;
			} else if(File.Exists(fver)) {
				ver = File.ReadAllText(fver);
			}
		}
		

		string url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/ver_cfgActivity";
		string nVer = "0";
		www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			nVer = www.text;
		}
		
		byte[] buff = null;
		if(ver.stringToInt() < nVer.stringToInt()) {
			// Only this table request carries the chl query parameter.
			url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/cfgActivity?chl=" + "uc";
			www = new WWW(url);
			yield return www;
			if(string.IsNullOrEmpty(www.error)) {
				buff = www.bytes;
				File.WriteAllText(Application.persistentDataPath+"/cfgActivityVer.txt", nVer);
				File.WriteAllBytes(Application.persistentDataPath+"/cfgActivity", buff);
			}
		} else {
			string file = Application.persistentDataPath + "/cfgActivity";
			if(File.Exists(file)) {
				buff = File.ReadAllBytes(file);
			} else {
				file = Application.streamingAssetsPath + "/cfgActivity";
				if(Application.platform == RuntimePlatform.Android) {
					www = new WWW(file);
					yield return www;
					if(string.IsNullOrEmpty(www.error)) {
						buff = www.bytes;
					}
				} else {
					// Waits one frame so both fallback branches yield before the file is read.
					yield return null;
					if(File.Exists(file)) {
						buff = File.ReadAllBytes(file);
					}
				}
			}
		}
		
		if(buff != null && buff.Length > 0) {
			MemoryStream ms = new MemoryStream();
			ms.Position = 0;
			ms.Write(buff, 0, buff.Length);
			ms.Position = 0;
			// The cast assumes the stream holds an ArrayList of Hashtables; any other shape throws
			// inside the coroutine.
			ArrayList _list = (ArrayList)BIO2.B2InputStream.readObject(ms);
			ArrayList list = new ArrayList();
			for(int i=0;i<_list.Count;i++) {
				list.Add(DBActivity.parse((Hashtable)_list[i]));
			}
			DBCFActivity.init(list);
			_list.Clear();
			_list = null;
			isFinishLoadActivityCfg = true;
		}
	}
	
	/// <summary>
	/// Same version-compare, download-or-fallback flow as loadActivityCfg for building data, but
	/// the parsed list is assigned straight to DBCFBuildingData, and download errors are logged.
	/// </summary>
	IEnumerator loadBuildingCfg() {
		string fver = Application.persistentDataPath + "/cfgBuildingVer.txt";
		string ver = string.Empty;
		WWW www;
		if(File.Exists(fver)) {
			ver = File.ReadAllText(fver);
		} else {
			fver = Application.streamingAssetsPath + "/cfgBuildingVer.txt";
			if(Application.platform == RuntimePlatform.Android) {
				www = new WWW(fver);
				yield return www;
				ver = www.text;
			} else if(File.Exists(fver)) {
				ver = File.ReadAllText(fver);
			}
		}
	
		string url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/ver_cfgBuilding";
		string nVer = "0";
		www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			nVer = www.text;
		}
		
		byte[] buff = null;
		Debug.Log("update building=="+ver.stringToInt()+"======"+nVer.stringToInt());
		if(ver.stringToInt() < nVer.stringToInt()) {
			url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/cfgBuilding";
			www = new WWW(url);
			yield return www;
			if(string.IsNullOrEmpty(www.error)) {
				buff = www.bytes;
				File.WriteAllText(Application.persistentDataPath+"/cfgBuildingVer.txt", nVer);
				File.WriteAllBytes(Application.persistentDataPath+"/cfgBuilding", buff);
			} else {
				Debug.LogError(www.error);
			}
		} else {
			string file = Application.persistentDataPath + "/cfgBuilding";
			if(File.Exists(file)) {
				buff = File.ReadAllBytes(file);
			} else {
				file = Application.streamingAssetsPath + "/cfgBuilding";
				if(Application.platform == RuntimePlatform.Android) {
					www = new WWW(file);
					yield return www;
					if(string.IsNullOrEmpty(www.error)) {
						buff = www.bytes;
					}
				} else {
					yield return null;
					if(File.Exists(file)) {
						buff = File.ReadAllBytes(file);
					}
				}
			}
		}
		
		if(buff != null && buff.Length > 0) {
			MemoryStream ms = new MemoryStream();
			ms.Position = 0;
			ms.Write(buff, 0, buff.Length);
			ms.Position = 0;
			ArrayList _list = (ArrayList)BIO2.B2InputStream.readObject(ms);
			ArrayList list = new ArrayList();
			for(int i=0;i<_list.Count;i++) {
				list.Add(DBBuilding.parse((Hashtable)_list[i]));
			}
			DBCFBuildingData.isInited = true;
			DBCFBuildingData.datas = list;
			_list.Clear();
			_list = null;
		}
	}




	/// <summary>
	/// Same flow again for war units, handed to DBCFWarUnit.init; on success it also sets
	/// isFinishLoadActivityCfg.
	/// </summary>
	IEnumerator loadShipsCfg() {
		string fver = Application.persistentDataPath + "/cfgWarUnitVer.txt";
		string ver = string.Empty;
		WWW www;
		if(File.Exists(fver)) {
			ver = File.ReadAllText(fver);
		} else {
			fver = Application.streamingAssetsPath + "/cfgWarUnitVer.txt";
			if(Application.platform == RuntimePlatform.Android) {
				www = new WWW(fver);
				yield return www;
				ver = www.text;
			} else if(File.Exists(fver)) {
				ver = File.ReadAllText(fver);
			}
		}

		string url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/ver_cfgWarUnit";
		string nVer = "0";
		www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			nVer = www.text;
		}
		
		byte[] buff = null;
		Debug.Log("cfgWarUnitVer=="+ver.stringToInt()+"         "+nVer.stringToInt());
		if(ver.stringToInt() < nVer.stringToInt()) {
			url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/cfgWarUnit";
			www = new WWW(url);
			yield return www;
			if(string.IsNullOrEmpty(www.error)) {
				buff = www.bytes;
				File.WriteAllText(Application.persistentDataPath+"/cfgWarUnitVer.txt", nVer);
				File.WriteAllBytes(Application.persistentDataPath+"/cfgWarUnit", buff);
			} else {
				Debug.LogError(www.error);
			}
		} else {
			string file = Application.persistentDataPath + "/cfgWarUnit";
			if(File.Exists(file)) {
				buff = File.ReadAllBytes(file);
			} else {
				file = Application.streamingAssetsPath + "/cfgWarUnit";
				if(Application.platform == RuntimePlatform.Android) {
					www = new WWW(file);
					yield return www;
					if(string.IsNullOrEmpty(www.error)) {
						buff = www.bytes;
					}
				} else {
					yield return null;
					if(File.Exists(file)) {
						buff = File.ReadAllBytes(file);
					}
				}
			}
		}
		
		if(buff != null && buff.Length > 0) {
			MemoryStream ms = new MemoryStream();
			ms.Position = 0;
			ms.Write(buff, 0, buff.Length);
			ms.Position = 0;
			ArrayList _list = (ArrayList)BIO2.B2InputStream.readObject(ms);
			ArrayList list = new ArrayList();
			for(int i=0;i<_list.Count;i++) {
				list.Add(DBWarUnit.parse((Hashtable)_list[i]));
			}
			DBCFWarUnit.init(list);
			_list.Clear();
			_list = null;
			isFinishLoadActivityCfg = true;
		}
	}

	/// <summary>
	/// Started by name from refreshPanel; counts as one progress step.
	/// </summary>
	private void checkVersion() {
		refreshPersent();
		StartCoroutine(doCheckVersion());
	}
	
	/// <summary>
	/// Versions are compared as doubles. A server "1.21" against client "1.2" shows the upgrade
	/// alert, and nothing else loads. An empty reply does nothing at all, and a request error
	/// offers a retry through refreshPanel.
	/// </summary>
	IEnumerator doCheckVersion() {
		string url = string.Empty;
		url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/version?chl=" + tempChl;
		Debug.Log(url);
		WWW www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			string serverVersion = www.text.Trim();
			if(!string.IsNullOrEmpty(serverVersion)) {
				if(serverVersion.stringToDouble()>CVersion.version.stringToDouble()){
					NPanelAlert.show(AlertSize.SmallAlert, Utl.getLocString("NeedUpgradeVersion"), gotoUpgrade, false);
				} else {
					// These coroutines run side by side; getServerState can call doRefreshPanel
					// before the config loaders finish.
					StartCoroutine(showNotify());
					StartCoroutine(getServerState());
					if(!isFinishLoadActivityCfg) {
						StartCoroutine(loadActivityCfg());
						StartCoroutine(loadShipsCfg());
						StartCoroutine(loadBuildingCfg());
					}
				}
			}
		} else {
			Debug.Log(www.error + ":" + url);
			NPanelAlert.show(AlertSize.SmallAlert, Utl.getLocString("CheckVersionFailed"), this.refreshPanel, false);
		}
	}
	
	private void gotoUpgrade() {
		StartCoroutine(doUpgrade());
	}
	
	/// <summary>
	/// Opens the text the server returns as a URL; errors and empty replies are ignored.
	/// </summary>
	IEnumerator doUpgrade() {
		string url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/upver?chl=" + tempChl;
		WWW www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			string upRul = www.text;
			if(!string.IsNullOrEmpty(upRul)) {
				Application.OpenURL(upRul);
			}
		}
	}
	
	/// <summary>
	/// Fixed channel string added as the chl parameter to gate requests.
	/// </summary>
	public string tempChl {
		get {
			return "uc";
		}
	}
	
	/// <summary>
	/// Expects a JSON array of server maps. The first entry with status 0 is used, and status 1 is
	/// also accepted in the editor. Its host, port and svcid are stored before doRefreshPanel runs
	/// once. If no entry matches, the flow stops without a message.
	/// </summary>
	IEnumerator getServerState() {
		string url = CFG.HTTP + "://" + Cfg.self.gateHost + ":" + Cfg.self.gatePort + "/sves?chl=" + tempChl;

        Debug.Log(url);
		WWW www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			string content = www.text.Trim();
			if(!string.IsNullOrEmpty(content)) {

                object jo = JSON.JsonDecode(content);

                ArrayList list = (ArrayList)jo;
                if(list != null) {
                    Hashtable smap = null;
                    for(int i=0;i<list.Count;i++) {

                        smap = (Hashtable)list[i];
                        int state = MapEx.getInt(smap, "status");

                        if(smap != null) {
                            if(state == 0 || (state == 1 && (
                                Application.platform == RuntimePlatform.OSXEditor ||
								Application.platform == RuntimePlatform.WindowsEditor))) {
                                Cfg.self.host = MapEx.getString(smap, "host");
								Cfg.self.port = MapEx.getInt(smap, "port");
                                
                                Cfg.self.serverID = MapEx.getInt(smap, "svcid");
                                doRefreshPanel();
                                break;
                            }
                        }
                    }
                }
			}
		} else {
			Debug.Log(www.error + ":" + url);
			NPanelAlert.show(AlertSize.SmallAlert, Utl.getLocString("GetServerStateFailed"), this.refreshPanel, false);
		}
	}
	
	/// <summary>
	/// A non-empty notice is shown in NPanelNotice; request errors are only logged.
	/// </summary>
	IEnumerator showNotify() {
		string url =CFG.HTTP + "://" + Cfg.self.gateHost + ":" +
                         Cfg.self.gatePort + "/notice?chl=" + tempChl;
        Debug.Log(url);
		WWW www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			string msg = www.text.Trim();
			if(!string.IsNullOrEmpty(msg)) {
				NPanelNotice.self.init(msg);
				NPanelManager.showPanel(NPanelNotice.self);
			}
		} else {
			Debug.Log(www.error + ":" + url);
		}
	}
	
	/// <summary>
	/// Schedules three progress steps, then waits a frame before SIsland starts loading the
	/// player's island with onFinishLoadingIsland as its callback.
	/// </summary>
	IEnumerator loadIsland() {
		this.Invoke("refreshPersent", 	0.1f);
		this.Invoke("refreshPersent", 	0.5f);
		this.Invoke("refreshPersent", 	1.0f);
		
		yield return null;
		SIsland.self.init(GlVar.islandInfor, onFinishLoadingIsland, FBattle.Type.none);
	}

	/// <summary>
	/// Guide path: the island comes from a file in streamingAssets instead of the player data.
	/// </summary>
	IEnumerator loadIslandGuid() {
		this.Invoke("refreshPersent", 	0.1f);
		this.Invoke("refreshPersent", 	0.5f);
		this.Invoke("refreshPersent", 	1.0f);
		
		yield return null;
		string file = Application.streamingAssetsPath + "/npc/guidIsland.npc";
		StartCoroutine(DBUtl.getNPCIsland(file, finishGetIslandGuid));
	}

	private void finishGetIslandGuid(object obj) {
		// Clears the current island and switches to playback mode before loading the guide island
		// as a PvE battle.
		SIsland.self.clean();
		GlVar.gameMode = GameMode.playback;
		DBIsland island = (DBIsland)obj;
		SIsland.self.init(island, onFinishLoadingIslandGuid, FBattle.Type.pve);
	}

    /// <summary>
    /// The main UI opens after 5 seconds, with progress steps at 1 and 2 seconds. On the networked
    /// path, checkVersion and the three login replies give four steps, loadIsland three, this
    /// method three and showMainUI one: eleven in all, which refreshPersent caps at 100%.
    /// </summary>
    void onFinishLoadingIsland() {
		refreshPersent();
		Invoke("showMainUI", 	5.0f);
		this.Invoke("refreshPersent", 	1.0f);
		this.Invoke("refreshPersent", 	2.0f);
	}

	/// <summary>
	/// Borrows 15 ships of type 1009 and then 10 of type 1010 from WarUnitPool, hides each one and
	/// returns them all. The list is cleared between batches, so each batch returns only its own
	/// ships. The guide UI follows after 5 seconds.
	/// </summary>
	void onFinishLoadingIslandGuid() {
		SEffectPool.initPool();
		refreshPersent();
		ArrayList ships = new ArrayList();
		SShip ship = null;
		for(int i=0;i<15;i++) {
			ship = WarUnitPool.borrowShip(1009);
			NGUITools.SetActive(ship.gameObject, false);
			ships.Add(ship);
		}
		int count = ships.Count;
		for(int i=0;i<count;i++) {
			WarUnitPool.returnShip((SShip)ships[i]);
		}
		ships.Clear();
		this.Invoke("refreshPersent", 	1.0f);
		for(int i=0;i<10;i++) {
			ship = WarUnitPool.borrowShip(1010);
			NGUITools.SetActive(ship.gameObject, false);
			ships.Add(ship);
		}
		count = ships.Count;
		for(int i=0;i<count;i++) {
			WarUnitPool.returnShip((SShip)ships[i]);
		}
		ships.Clear();
		Invoke("showGuidUI", 	5.0f);
		this.Invoke("refreshPersent", 	2.0f);
	}

	void showGuidUI() {
		GlVar.newGuidMode = true;
		NPanelManager.showTopPanel(NPanelPrologue.self());
	}
	
	void showMainUI() {
		refreshPersent();
		NPanelManager.showTopPanel(NPanelMain.self());
	}
	
	/// <summary>
	/// The back key never closes the loading screen.
	/// </summary>
	public override bool hideSelfOnKeyBack () {
		return false;
	}
	
	public override void showPanel () {

		// Clears the main panel's flag before every showing so it fetches its content again.
		NPanelMain.isFinisGetfanConten = false;
		if(DBPrefs.getMusicSwitch()){
			Utl.playBackSound("sound/login");
		}
		base.showPanel();

		showTips();
		persent=0;
		labelPersent.text="0%";
	}
	
	/// <summary>
	/// Picks a random tip and reschedules itself every 5 seconds; the loop stops only through
	/// CancelInvoke in hidePanel.
	/// </summary>
	private void showTips() {
		DBTips tip = DBCFTips.getRandom();
		LabelTips.text = Utl.getLocString(tip.GID);
		Invoke("showTips",5f);
	}
	
	public override void hidePanel () {
		// Stops every pending Invoke and coroutine, including delayed showMainUI, progress steps
		// and downloads, so none run after the panel is hidden.
		this.CancelInvoke();
		this.StopAllCoroutines();
		base.hidePanel();
	}
	
	private void procChl() {
		// In the editor the device uuid serves as the platform uid. Elsewhere the platform SDK is
		// set up only while no uid is cached; a cached uid is reused directly.
		if (Application.platform == RuntimePlatform.OSXEditor ||
           Application.platform == RuntimePlatform.WindowsEditor)
        {
            GlVar.platformUid = Utl.uuid();
            onLoginPlatfrom(GlVar.platformUid);
        }
		else if(string.IsNullOrEmpty(GlVar.platformUid))
        {
            PlfUCAnd.self.init(onLoginPlatfrom);
        }
		else {
			onLoginPlatfrom(GlVar.platformUid);
		}
	}
	 
	private void onLoginPlatfrom(object obj) {
 		GlVar.platformUid = obj.ToString();
		Debug.Log("uid==="+GlVar.platformUid);
		// The platform uid is stored globally before init starts the login.
		StartCoroutine(init());
	}
}
