/*
 * An IABAndroidEventListener subclass holding a Java activity class name and a public key string.
 */
using UnityEngine;

public class PlfGooglePlay : IABAndroidEventListener
{
    const string JavaClassName = "com.norbeto.iab.MainActivityWithIAB";

    public static PlfGooglePlay self;
    public string publicKey = string.Empty;

}
