/*
 * A Unity component holding a Java class name and empty appid and appkey strings.
 */
using UnityEngine;

public class PlfCM : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlCM";
    public static PlfCM self;
    public string appid = string.Empty;
    public string appkey = string.Empty;
}
