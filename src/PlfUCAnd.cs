/*
 * Bridges a Java SDK class to Unity login, payment, exit and role reporting. init passes the cpId,
 * game and server ids, the debug value and this GameObject's name to Java. The On... methods below
 * take the results as single strings. After OnInitSuccess, login runs and OnLoginSuccess hands a
 * sid to the getUcid coroutine. That coroutine posts a signed JSON request and passes the returned
 * ucid, or an empty string, to onGetUCID. onGetUCID updates GlVar.platformUid, switches panels and
 * fires the stored login callback. Every bridge method creates the shared jcUC the first time it
 * is needed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PlfUCAnd : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlUC";
    /// <summary>
    /// getUcid chooses TEST_URL when debugMode is true and REMOTE_URL otherwise. Both are bare host
    /// names sent to port 80.
    /// </summary>
    private const string TEST_URL = "sdk.test4.g.uc.cn";
    private const string REMOTE_URL = "sdk.g.uc.cn";

    public static PlfUCAnd self;
    public int m_cpId = 0;
    public int m_gameId = 0;
    public int m_serverid = 0;
    public string m_apiKey = "YOUR_UC_API_KEY";
    public bool debugMode = false;

    /// <summary>
    /// Created on demand by whichever bridge method runs first, then reused for every static call.
    /// </summary>
    AndroidJavaClass jcUC;
    /// <summary>
    /// Replaced on each init call. It is invoked with the ucid only when onGetUCID succeeds.
    /// </summary>
    DelegateWithParam loginCallback;
    /// <summary>
    /// Set before the Java call, so the float button is requested at most once per component
    /// instance.
    /// </summary>
    bool isCreateButton = false;
    /// <summary>
    /// Makes submitExtendData one-shot: after the first call, later role data is ignored.
    /// </summary>
    bool isFinishsubmitExtendData = false;
    /// <summary>
    /// Set only by OnInitSuccess. A later init then skips the Java init and goes straight to login.
    /// </summary>
    bool isFinishInit = false;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Inverted from debugMode: debugMode true gives 0 and false gives 1. It is passed as the
    /// fourth init argument.
    /// </summary>
    public int isDebug
    {
        get { return debugMode ? 0 : 1; }
    }

    int cpid
    {
        get { return m_cpId; }
    }

    int GameID
    {
        get { return m_gameId; }
    }

    int ServerID
    {
        get { return m_serverid; }
    }

    string APIKEY
    {
        get { return m_apiKey; }
    }

    /// <summary>
    /// Stores the callback on every call. Before init has succeeded, it asks Java to init and
    /// OnInitSuccess then continues with login. Afterwards it calls login directly.
    /// </summary>
    public void init(DelegateWithParam callback)
    {
        loginCallback = callback;
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        if (isFinishInit)
        {
            login();
        }
        else
        {
            jcUC.CallStatic("init", cpid, GameID, ServerID, isDebug, gameObject.name);
        }
    }

    /// <summary>
    /// The flag is set before the class is created, so even a failing first call blocks any retry.
    /// </summary>
    public void createButton()
    {
        if (isCreateButton)
        {
            return;
        }
        isCreateButton = true;
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        if (jcUC != null)
        {
            jcUC.CallStatic("createFloatButton", 100, 0);
        }
    }

    #region 登录

    /// <summary>
    /// OnLoginSuccess and OnLoginFail are the methods here that handle the login outcome.
    /// </summary>
    public void login()
    {
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        if (jcUC != null)
        {
            jcUC.CallStatic("Login");
        }
    }

    #endregion

    #region 支付

    /// <summary>
    /// Hides the busy indicator before handing the order serial and amount to Java. OnPaySuccess
    /// and OnPayFail also hide it.
    /// </summary>
    public void pay(string orderSerial, int money)
    {
        NHotWheel.hide();
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        if (jcUC != null)
        {
            jcUC.CallStatic("ucPay", orderSerial, money);
        }
    }


    public void enterUCCenter()
    {
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        if (jcUC != null)
        {
            jcUC.CallStatic("enterCenter");
        }
    }

    /// <summary>
    /// Hashes the UTF-8 bytes with MD5. BitConverter gives upper-case pairs joined by dashes, and
    /// these are stripped and lower-cased. For example, bytes 0xAB,0x01 become "AB-01" and then
    /// "ab01", so the result is always 32 hex characters.
    /// </summary>
    public static string MD5Encrypt(string strText)
    {
        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strText);
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] targetData = md5.ComputeHash(buffer);
        return BitConverter.ToString(targetData).Replace("-", string.Empty).ToLower();
    }

    /// <summary>
    /// Signs the cpId, the literal "sid=", the sid and the API key joined with no separators. For
    /// example, cpId 123, sid "abc" and key "K" sign "123sid=abcK".
    /// </summary>
    private string sidInfoSignStr(string sid)
    {
        string signStr = string.Format("{0}sid={1}{2}", cpid.ToString(), (sid).ToString(), APIKEY);
        string sign = MD5Encrypt(signStr);
        Debug.Log("sidInfoSignStr====" + sign);
        return sign;
    }

    private string sidInfoStr(string sid)
    {
        // ToFileTime counts 100-nanosecond ticks, so dividing by 10000 gives a millisecond value
        // used as the request id.
        string idx = (DateTime.Now.ToFileTime() / 10000).ToString();
        string sign = sidInfoSignStr(sid);
        // Hand-built JSON with the id, the service name, data.sid, and a game object holding cpId,
        // gameId, channelId and serverId, followed by the sign.
        string str = PStr.begin("{\"id\":").a(idx).a(",\"service\":\"ucid.user.sidInfo\",\"data\":{\"sid\":\"").a(sid)
            .a("\"},\"game\":{\"cpId\":").a(cpid).a(",\"gameId\":").a(GameID).a(",\"channelId\":\"2\",\"serverId\":").a(ServerID)
        .a("},\"sign\":\"" + sign + "\"}").end();
        Debug.Log("sidInfoStr====" + str);
        return str;
    }

    /// <summary>
    /// Waits one frame, then does the whole request in that frame. An empty reply, undecodable or
    /// empty JSON, a missing data map, an empty ucid or any exception all end in onGetUCID with an
    /// empty string.
    /// </summary>
    IEnumerator getUcid(string sid)
    {
        yield return null;
        try
        {
            string data = sidInfoStr(sid);
            string url = debugMode ? TEST_URL : REMOTE_URL;
            byte[] postdata = System.Text.Encoding.UTF8.GetBytes(data);
            byte[] recvBuf = HttpRequest.httpRequest(url, 80, "ss", postdata, 1);
            // A null buffer throws here and lands in the catch, which reports an empty ucid.
            string enc = System.Text.Encoding.UTF8.GetString(recvBuf);
            Debug.Log("enc====" + enc);
            if (string.IsNullOrEmpty(enc))
            {
                onGetUCID(string.Empty);
            }
            else
            {
                // A reply that decodes to something other than a Hashtable makes this cast throw,
                // which is also handled by the catch.
                Hashtable m = (Hashtable)JSON.JsonDecode(enc);
                if (m != null && m.Count > 0)
                {
                    Hashtable map = MapEx.getMap(m, "data");
                    if (map == null)
                    {
                        onGetUCID(string.Empty);
                    }
                    else
                    {
                        string ucid = MapEx.getString(map, "ucid");
                        string nick = MapEx.getString(map, "nickName");
                        if (string.IsNullOrEmpty(ucid))
                        {
                            onGetUCID(string.Empty);
                        }
                        else
                        {
                            onGetUCID(ucid);
                        }
                    }
                }
                else
                {
                    onGetUCID(string.Empty);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            onGetUCID(string.Empty);
        }

    }

    #endregion

    #region 退出
    /// <summary>
    /// Asks Java to exit. OnExit receives the answer.
    /// </summary>
    public void exit()
    {
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        jcUC.CallStatic("exit");
    }
    #endregion

    #region 回调
    void OnExit(string val)
    {
        // Ends the game only for the exact, case-sensitive value "true". Any other value,
        // including null, leaves it running.
        if (string.Compare(val, "true") == 0)
        {
            Main.self.exitGame();
        }
    }

    #region 数据上报给 SDK

    /// <summary>
    /// Only the first call reaches Java. The flag is set before the call, so later calls return
    /// early even if that call failed.
    /// </summary>
    public void submitExtendData(string roleId, string roleName, string roleLevel, string zoneId, string zoneName)
    {
        if (isFinishsubmitExtendData)
        {
            return;
        }
        isFinishsubmitExtendData = true;
        if (jcUC == null)
        {
            jcUC = new AndroidJavaClass(JavaClassName);
        }
        jcUC.CallStatic("submitExtendData", roleId, roleName, roleLevel, zoneId, zoneName);
    }

    /// <summary>
    /// Marks init done so future init calls go straight to login, then starts login now without
    /// waiting for the caller.
    /// </summary>
    void OnInitSuccess(string result)
    {
        isFinishInit = true;
        login();
    }

    /// <summary>
    /// Shows the failure text in red for one second. isFinishInit stays false, so the next init
    /// retries the Java init.
    /// </summary>
    void OnInitFail(string result)
    {
        Debug.Log("OnInitFail======uc");
        NAlertTxt.add(result, Color.red, 1f);
    }

    /// <summary>
    /// An empty uid becomes a login failure. A uid different from the stored one replaces it and
    /// resets the UI to the loading panel, unless that panel is already on top. The callback and
    /// createButton run on every non-empty uid.
    /// </summary>
    void onGetUCID(string uid)
    {
        if (string.IsNullOrEmpty(uid))
        {
            OnLoginFail("取得UCID失败!");
        }
        else
        {
            if (!GlVar.platformUid.Equals(uid))
            {
                GlVar.platformUid = uid;
                if (NPanelManager.topPanel != NPanelLoading.self())
                {
                    NPanelManager.hideAllPanel();
                    NPanelManager.showTopPanel(NPanelLoading.self());
                }
            }
            if (loginCallback != null)
            {
                loginCallback(uid);
            }
            createButton();
        }
    }

    /// <summary>
    /// The sid is exchanged for a ucid asynchronously through getUcid.
    /// </summary>
    void OnLoginSuccess(string sid)
    {
        Debug.Log("OnLoginSuccess==ucid==" + sid);
        StartCoroutine(getUcid(sid));
    }

    /// <summary>
    /// Clearing platformUid makes the next successful ucid count as changed. The loading panel is
    /// shown, or refreshed if it is already on top.
    /// </summary>
    void OnLoginFail(string msg)
    {
        Debug.Log("OnLoginFail==" + msg);
        GlVar.platformUid = string.Empty;
        NHotWheel.hide();
        if (NPanelManager.topPanel != NPanelLoading.self())
        {
            NPanelManager.showTopPanel(NPanelLoading.self());
        }
        else
        {
            NPanelLoading.self().refreshPanel();
        }
    }

    void OnPaySuccess(string result)
    {
        NHotWheel.hide();
    }

    /// <summary>
    /// Shows the failure message in red for two seconds after hiding the busy indicator.
    /// </summary>
    void OnPayFail(string msg)
    {
        NHotWheel.hide();
        NAlertTxt.add(msg, Color.red, 2f);
    }

    #endregion

    #endregion
}
