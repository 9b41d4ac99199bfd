// Stand-in for the ads service: it answers the menus' messages by printing them and shows no ad.
using UnityEngine;

public class AdsService : MonoBehaviour
{
	void CacheInterstitialNew() => Request("CacheInterstitialNew");
	void ShowAdsMainMenu() => Request("ShowAdsMainMenu");
	void Show_More_Apps() => Request("Show_More_Apps");
	void CacheChartboostStartupAd() => Request("CacheChartboostStartupAd");
	void ShowChartboostStartupAd() => Request("ShowChartboostStartupAd");
	void ShowAdsLevelComplete() => Request("ShowAdsLevelComplete");
	void ShowAdsGameOver() => Request("ShowAdsGameOver");

	void Request(string name) => Debug.Log("ad: " + name);
}
