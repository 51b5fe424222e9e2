// An ad stand-in for the Chartboost SDK: no ad is fetched or shown, the call is only printed.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("ad: Chartboost interstitial"); }
	}
}
