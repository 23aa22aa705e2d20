/*
 * A Unity component holding an integer app id and a string app key.
 */
using UnityEngine;

public class Plf25PP : MonoBehaviour
{
    public int appid = 0;
    public string appkey = "YOUR_25PP_APP_KEY";
}
