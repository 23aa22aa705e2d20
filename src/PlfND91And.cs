/*
 * A Unity component with a Java class name, a constant false debug flag and a home flag hidden
 * from the inspector.
 */
using UnityEngine;

public class PlfND91And : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlND91";

    public static PlfND91And self;
    private const bool DEBUGMOD = false;

    [HideInInspector]
    public bool isGoToHome = true;
}
