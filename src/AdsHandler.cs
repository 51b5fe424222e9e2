using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// Plain C# singleton made on first access, like GameManager, through which the screens show their
/// ads.
/// </summary>
public class AdsHandler 
{
	
	private static AdsHandler instance;

	private AdsHandler()
	{
	}
	
	public static AdsHandler Instance 
	{
		get 
		{
			
			if(instance == null)
			{
				instance = new AdsHandler();

			}
			return instance;
		}
	}

	/// <summary>
	/// The interstitial between screens is a Chartboost one.
	/// </summary>
	public void ShowIntestitial()
	{
		ShowChartbost();
	}

	public void ShowChartbost()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}

	/// <summary>
	/// Shows a Unity ad when one is ready; otherwise nothing is shown.
	/// </summary>
	public void ShowUnityAd()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
}
