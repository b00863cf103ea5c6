// Stand-in for the ad plug-in's scene object (an ad service is not rebuilt here): no ad network
// answers, so no interstitial is ever ready.
using UnityEngine;

public class GoogleAdmobBanner : MonoBehaviour
{
    public static GoogleAdmobBanner instance;

    public bool enableAdsinStore;

    void Awake()
    {
        instance = this;
    }

    public bool IsInterReady()
    {
        return false;
    }
}
