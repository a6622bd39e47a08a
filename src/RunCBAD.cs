/*
 * On start, asks Chartboost to cache an interstitial for the LevelStart location, then show it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class RunCBAD : MonoBehaviour {
    public void Start()
    {
        Chartboost.cacheInterstitial(CBLocation.LevelStart);
        Chartboost.showInterstitial(CBLocation.LevelStart);
    }
    public void Update()
    {
    }
}
