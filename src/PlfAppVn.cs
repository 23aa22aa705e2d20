/*
 * A Unity component that stores itself in self on Awake and holds login and payment strings.
 */
using UnityEngine;

public class PlfAppvn : MonoBehaviour
{
    public static PlfAppvn self;
    public string loginData;
    public string paymentData;

    void Awake()
    {
        self = this;
    }
}
