/*
 * A Unity component holding a Java class name and appid and appsecret strings.
 */
using UnityEngine;

public class PlfTYKJ : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlTY";

    public static PlfTYKJ self;
    public string appid = string.Empty;
    public string appsecret = string.Empty;
}
