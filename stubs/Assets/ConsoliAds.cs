// Stand-in for the ConsoliAds ad service: shows no ad, prints the place that asked for one.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex) => MonoBehaviour.print("Interstitial ad at place " + sceneIndex);

    public void ShowRewardedVideo(int sceneIndex) => MonoBehaviour.print("Rewarded video at place " + sceneIndex);
}
