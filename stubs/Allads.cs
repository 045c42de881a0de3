// Stand-in for the ad networks: each call writes a line naming the ad it would show, and shows none.
using UnityEngine;

public class Allads : MonoBehaviour
{
	public void ChartBoostInt() => Console.WriteLine("Chartboost ad");
	public void Admobint() => Console.WriteLine("AdMob ad");
	public void unityWithApplovin() => Console.WriteLine("Unity Ads/AppLovin ad");
}
