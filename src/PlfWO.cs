/*
 * A Unity component holding a Java class name and plain string settings. These are cpCode, cpid,
 * company, phone, appid, game and a pay callback URL.
 */
using UnityEngine;

public class PlfWO : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlWO";
    public static PlfWO self;
    public string cpCode;
    public string cpid;
    public string company;
    public string phone;
    public string appid = string.Empty;
    public string game;
    public string payCallbackUrl;
}
