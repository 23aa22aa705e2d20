/*
 * A Unity component that stores itself in self on Awake. It holds two product identifier arrays, a
 * private init flag and a products-finished flag hidden from the inspector. A private queue of
 * finished transaction strings starts empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlfStorekit : MonoBehaviour
{
    public static PlfStorekit self;
    public string[] productIdentifiers;
    public string[] productIdentifiers2;
    bool isInit = false;

    [HideInInspector]
    public bool isFinishGetProducts = false;
    Queue<string> finishedTransactions = new Queue<string>();

    void Awake()
    {
        self = this;
    }
}
