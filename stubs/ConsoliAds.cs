// Stand-in for the ConsoliAds ad network: no ad is shown, each request is printed.
using System;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	public void ShowAd(int sceneIndex) { Console.WriteLine("ConsoliAds: ad asked for place " + sceneIndex); }

	public string MoreFunURL() { return "https://ads.example/more-games"; }
}
