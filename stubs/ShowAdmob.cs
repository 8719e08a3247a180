// Stand-in for the ad plug-in, which is not here: each call prints the ad it would show.
using System;

public class ShowAdmob
{
	public static void InitializeAllAds ()
	{
		Console.WriteLine ("ads: initialized");
	}

	public static void HideBanner ()
	{
	}

	public static void ShowAdmobInterstitial ()
	{
		Console.WriteLine ("ads: interstitial");
	}

	public static void showCharboostInterstitial ()
	{
		Console.WriteLine ("ads: Chartboost interstitial");
	}
}
