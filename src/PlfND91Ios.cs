/*
 * A Unity component holding an integer app id, an app key and a debug flag.
 */
using UnityEngine;

public class PlfND91Ios : MonoBehaviour
{
    public static PlfND91Ios self;
    public int appid = 0;
    public string appkey = string.Empty;
    public bool isdebug = false;
}
