/*
 * A Unity component holding a debug flag, a game name and an app key.
 */
using UnityEngine;


public class PlfMumayi : MonoBehaviour
{
    public static PlfMumayi self;
    public bool _debugMode;
    public string gameName = string.Empty;
    public string _appkey = string.Empty;
}
