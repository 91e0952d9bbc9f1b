/*
 * Holds one shared instance, created eagerly, that carries an interstitial-ad counter starting at
 * 1.
 */
using UnityEngine;

public class Singleton {
    public int InterstitialADNumber = 1;
    static Singleton singleton = new Singleton();
    private Singleton() { }

    public static Singleton GetSingleton()
    {
        return singleton;
    }
}
