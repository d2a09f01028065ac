// Stand-in for the ads layer, whose ad networks are not here: each call writes one line naming
// itself to the log, and no ad is shown.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void nativeaddLarge() { Log("nativeaddLarge"); }
	public void nativeaddsmall() { Log("nativeaddsmall"); }
	public void Nativealargedestroy() { Log("Nativealargedestroy"); }
	public void NativeaSmalldestroy() { Log("NativeaSmalldestroy"); }
	public void ShowInterstitial() { Log("ShowInterstitial"); }
	public void ShowApplovinStartapp() { Log("ShowApplovinStartapp"); }
	public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp() { Log("PauseAd_Unity_Heyzapp_admob_applovin_Startapp"); }
	public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() { Log("FailAd_Heyzapp_Admob_Unity_Applovin_Startapp"); }

	void Log(string call)
	{
		Console.Error.WriteLine("AdsManager." + call);
	}
}
