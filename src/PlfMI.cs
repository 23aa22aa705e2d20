/*
 * A Unity component holding a Java class name, appid and appkey strings, and a screen orientation
 * flag.
 */
using UnityEngine;

public class PlfMI : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlMi";

    public static PlfMI self;
    public string appid = string.Empty;
    public string appkey = string.Empty;
    public bool isScreenHorizontal;
}
