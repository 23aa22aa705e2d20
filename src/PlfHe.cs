/*
 * A Unity component with a static self field and a screen orientation flag.
 */
using UnityEngine;

public class PlfHe : MonoBehaviour
{
    public static PlfHe self;
    public bool isScreenHorizontal;
}
