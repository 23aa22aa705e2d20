/*
 * On Android, starts a Java push helper 20 seconds after Start, passing this GameObject's name and
 * the app key. onFinishBind only logs the bound user id. OnDestroy notifies the helper that the
 * activity stopped, but only if the helper class was created.
 */
using UnityEngine;

public class PushBaidu : MonoBehaviour
{
    AndroidJavaClass ac;

    string javaClassName = "com.norbeto.baidupush.PushHelper";
    string appKey = "YOUR_BAIDU_PUSH_API_KEY";

    void Start()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // Invoke finds startPushServer by name after 20 seconds, so renaming that method silently
        // stops the push start.
        Invoke("startPushServer", 20);
    }

    void startPushServer()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (ac == null)
        {
            ac = new AndroidJavaClass(javaClassName);
        }
        ac.CallStatic("init", name, appKey);
        ac.CallStatic("starWork");
        ac.CallStatic("activityStarted");
    }

    void onFinishBind(string userid)
    {
        Debug.Log("baidu push userid=========" + userid);
    }

    void OnDestroy()
    {
        if (Application.platform != RuntimePlatform.Android || ac == null)
        {
            return;
        }
        ac.CallStatic("activityStoped");
    }
}
