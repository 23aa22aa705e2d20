/*
 * Sets up the scene and keeps the session alive. Start resets pools and panels, sets a 30 fps
 * target and starts a coroutine that brings the dirty-word list up to date and loads it into the
 * Trie. While the idle check runs, a coroutine that reschedules itself sends a heartbeat every ten
 * seconds, or goes offline after twenty idle minutes. Going offline passes through doOffLine,
 * which shows one alert at a time. Its confirm callback, reLoading, returns to the loading panel
 * and allows the next alert.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class Main : MonoBehaviour {
    public static Main self;
    bool isfinishloadDirtyword = false;
    public Main() {
        self = this;
    }

    /// <summary>
    /// Borrows four streams from NumEx.msPool and returns all four within the same call, so none
    /// stays checked out afterwards.
    /// </summary>
    private void initMemStream() {
        System.Collections.Generic.List<MemoryStream> l = new System.Collections.Generic.List<MemoryStream>();
        for (int i = 0; i < 4; i++) {
            l.Add(NumEx.msPool.borrowObject(null));
        }
        for (int i = 0; i < 4; i++) {
            NumEx.msPool.returnObject(l[i]);
        }
    }

    void Start() {
        initMemStream();
        Toolkit.EnDe.init();

        ((MonoBehaviour)((Component)SIsland.self).gameObject.GetComponent("ShowFps")).enabled = false;
        WarUnitPool.clean();
        NPanelManager.self = Cfg.self.panelManager;
        NPanelManager.self.reset();
        Cfg.self.panelPublic.reset();
        Localization.instance.currentLanguage = DBPrefs.getLangauge();
        NPanelManager.showTopPanel(NPanelCompany.self);
        Application.targetFrameRate = 30;
        iPhoneSettings.screenCanDarken = false;
        
        StartCoroutine(loadDirtyword());

    }

    /// <summary>
    /// The local version is read from the persistent copy if present, else from StreamingAssets,
    /// which on Android is read through WWW instead of File. If the server request errors, nVer
    /// stays "0".
    /// </summary>
    IEnumerator loadDirtyword() {

        string fver = Application.persistentDataPath + "/dirtywordVer.txt";
        string ver = string.Empty;
        WWW www = null;
        if (File.Exists(fver)) {
            ver = File.ReadAllText(fver);
        } else {
            fver = Application.streamingAssetsPath + "/dirtywordVer.txt";
            if (Application.platform == RuntimePlatform.Android) {
                www = new WWW(fver);
                yield return www;
                ver = www.text;
            } else if (File.Exists(fver)) {
                ver = File.ReadAllText(fver);
            }
        }
        

        string url = PStr.begin().a("").a(Cfg.self.gateHost).a(":").a(Cfg.self.gatePort).a("/ver_dirtyword").end();
        string nVer = "0";
        www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error)) {
            nVer = www.text;
        }
        string buff = string.Empty;
        Debug.Log(NumEx.stringToInt(ver)+"                    " + NumEx.stringToInt(nVer));
        // Downloads only when the server version's stringToInt value is greater than the local
        // one. On success both the version and the list are written to the persistent path, which
        // later runs read first. A failed download leaves buff empty, and no stored list is read
        // in this run.
        if (NumEx.stringToInt(ver) < NumEx.stringToInt(nVer)) {
            url = PStr.begin().a("").a(Cfg.self.gateHost).a(":").a(Cfg.self.gatePort).a("/dirtyword").end();
            www = new WWW(url);
            yield return www;
            if (string.IsNullOrEmpty(www.error)) {
                buff = www.text;
                File.WriteAllText(Application.persistentDataPath + "/dirtywordVer.txt", nVer);
                File.WriteAllText(Application.persistentDataPath + "/dirtyword.txt", buff);
            }
        } else {
            string file = Application.persistentDataPath + "/dirtyword.txt";
            if (File.Exists(file)) {
                buff = File.ReadAllText(file);
            } else {
                file = Application.streamingAssetsPath + "/dirtyword.txt";
                if (Application.platform == RuntimePlatform.Android) {
                    www = new WWW(file);
                    yield return www;
                    buff = www.text;
                } else {
                    yield return null;
                    if (File.Exists(file)) {
                        buff = File.ReadAllText(file);
                    }
                }
            }
        }
        // Split treats '\r' and '\n' as separate separators, so "a\r\nb" yields "a", "" and "b";
        // every entry, empty ones included, is added.
        string[] strs = buff.Split("\r\n".ToCharArray());
        int len = strs.Length;
        Debug.Log("len====" + len);
        for (int i = 0; i < len; i++ ) {
            Trie.getInstanse().Add(strs[i]);
        }

    }

    private void getNetStandardTime() {
    }

    /// <summary>
    /// Back goes to the top panel first; the app exits only when no panel is shown or the panel
    /// does not consume the key.
    /// </summary>
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (NPanelManager.topPanel == null || !NPanelManager.topPanel.hideSelfOnKeyBack()) {
                PlfUCAnd.self.exit();
            }
        }
        // onOffline only raises this flag; the alert itself is shown from here.
        if (isOnfflIne) {
            isOnfflIne = false;
            this.doOffLine();
        }
    }

    void OnApplicationPause(bool isPause) {
    }

    public bool isCheckAnybody = false;

    public void startCheckAnybody() {
        isCheckAnybody = true;
        StartCoroutine(doCheckAnybody());
    }

    /// <summary>
    /// Each pass checks once, then after ten seconds starts a new copy of itself while
    /// isCheckAnybody is set, so clearing the flag ends the chain. In taste mode nothing runs.
    /// </summary>
    IEnumerator doCheckAnybody() {
        if (!GlVar.isTasteMode) {

            if (isCheckAnybody) {
                // ToFileTime counts 100-nanosecond ticks, so dividing by 10000 gives milliseconds;
                // 1200000 ms is 20 minutes since the last touch.
                if (DateTime.Now.ToFileTime() / 10000L - UICamera.lastTouchTime > 1200000) {
                    UICamera.lastTouchTime = DateTime.Now.ToFileTime() / 10000L;
                    isCheckAnybody = false;
                    Net.offLine();
                    doOffLine("OutOfTimeTip");
                } else {
                    Net.heart();
                }

                yield return new WaitForSeconds(10f);
                if (isCheckAnybody)
                    StartCoroutine(doCheckAnybody());
            } else {
                yield return null;
            }
        }
    }

    public void stopCheckAnybody() {
        isCheckAnybody = false;
    }

    void OnApplicationQuit() {
        saveData();
    }

    void saveData() {
        SBackGround.self.releaseBuilding();
        DBUtl.saveUser(GlVar.userInfor);
        DBUtl.saveIsland(GlVar.islandInfor);
    }

    /// <summary>
    /// Cleanup errors are logged and Quit is still requested.
    /// </summary>
    public void exitGame() {
        try {
            GlVar.clean();
            Net.offLine();
            Net.close();
            Application.Quit();
        } catch (System.Exception ex) {
            Debug.LogError(ex);
            Application.Quit();
        }
        Debug.Log("exit");
    }


    bool isOnfflIne = false;
    public void onOffline() {
        stopCheckAnybody();
        isOnfflIne = true;
    }

    bool isDoingOffline = false;
    /// <summary>
    /// isDoingOffline blocks further alerts until reLoading clears it, and nothing is shown while
    /// the loading panel is on top. A null msgKey uses the OutOfServerConfirm text.
    /// </summary>
    public void doOffLine(string msgKey = null) {
        if (isDoingOffline||NPanelManager.topPanel.name=="PanelLoading")
            return;

        isDoingOffline = true;

        NHotWheel.hide();

        string str = string.Empty;
        if (string.IsNullOrEmpty(msgKey)) {
            str = Utl.getLocString("OutOfServerConfirm");
        } else {
            str = Utl.getLocString(msgKey);
        }
        NPanelAlert.show(AlertSize.SmallAlert,str, reLoading, false);
    }

    /// <summary>
    /// Panels are hidden unless the loading panel is on top. The loading panel is then shown, or
    /// refreshed when it is already on top or no top panel is set. Clearing isDoingOffline last
    /// lets the next disconnect raise a new alert.
    /// </summary>
    public void reLoading() {
        StopCoroutine("doCheckAnybody");
        stopCheckAnybody();
        if (NPanelManager.topPanel != null && NPanelManager.topPanel.name != "PanelLoading") {
            NPanelManager.hideAllPanel();
        }
        if (NPanelGuidMask.self.isActive) {
            NPanelGuidMask.self.hidePanel();
        }
        if (NPanelManager.topPanel != null && NPanelManager.topPanel.name != "PanelLoading") {
            NPanelManager.showTopPanel(NPanelLoading.self());
        } else {
            NPanelLoading.self().refreshPanel();
        }
        isDoingOffline = false;
    }
}
