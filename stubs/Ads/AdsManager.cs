// Stand-in for the ad networks' SDKs, written from myad's calls: shows no ad, but prints and keeps
// (in Engine.Effects, in order) each ad it is asked to show or hide.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void HideBannner() => Engine.Effect("ad: hide banner");
	public void ShowInterstitial() => Engine.Effect("ad: show interstitial");
	public void ShowHeyzapp() => Engine.Effect("ad: show Heyzap ad");
	public void ShowUnityadd() => Engine.Effect("ad: show Unity ad");
}
