/*
 * A Unity component holding a Java class name, appid, appkey, a test-mode flag and a private
 * pay_token that starts empty.
 */
using UnityEngine;

public class PlfQQ : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlQQ";
    public static PlfQQ self;
    public string appid = string.Empty;
    public string appkey = string.Empty;
    string pay_token = string.Empty;
    public bool isTestMode = false;
}
