/*
 * A Unity component holding merchant, app, server sequence and key settings as inspector-editable
 * strings. Awake stores the instance in the static self field.
 */
using UnityEngine;

public class PlfDownjoy : MonoBehaviour
{
    private const string jcName = "com.norbeto.chl.ChlDownjoy";

    public static PlfDownjoy self;
    public string merchantId = "YOUR_MERCHANT_ID";
    public string appId = "YOUR_APP_ID";
    public string serverSeqNum = "1";
    public string appKey = "YOUR_APP_KEY";

    void Awake()
    {
        self = this;
    }


}
