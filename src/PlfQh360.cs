/*
 * A Unity component holding a Java class name, an access token, a payment notify URI, an exchange
 * rate string and an app name. All of them are inspector-editable apart from the constant.
 */
using UnityEngine;

public class PlfQh360 : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlQh360";

    public static PlfQh360 self;
    public string accessToken = string.Empty;
    public string notifyUri = "http://203.0.113.10:10000/payQH360";
    public string exchangeRate = "16";
    public string appName = "海岛大作战";
}
