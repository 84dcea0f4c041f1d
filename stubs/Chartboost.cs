// Stand-in for the Chartboost ad service: it prints what it was asked to show.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial at " + location); }
		public static void showMoreApps(CBLocation location) { Debug.Log("Chartboost: more apps at " + location); }
	}
}
