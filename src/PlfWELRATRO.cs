/*
 * A Unity component that stores itself in self on Awake and holds a login-SDK flag defaulting to
 * true.
 */
using UnityEngine;

public class PlfWELRATRO : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlFA";

    public static PlfWELRATRO self;
    public bool isUseLoginSDK = true;

    void Awake()
    {
        self = this;
    }
}
