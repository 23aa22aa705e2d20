/*
 * A Unity component with a static self field and a constant Java class name.
 */
using UnityEngine;

public class PlfAiyouxi : MonoBehaviour
{
    const string JavaClassName = "com.norbeto.chl.ChlAiyouxi";
    public static PlfAiyouxi self;
}
