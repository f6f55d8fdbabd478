// Stands in for the Chartboost ad SDK: it only logs what it is asked.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public class Chartboost
	{
		public static void cacheInterstitial (CBLocation location) { Debug.Log ("Chartboost: interstitial cached"); }
	}
}
