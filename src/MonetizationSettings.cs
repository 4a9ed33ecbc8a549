/*
 * Holds Android and iOS ad keys for interstitial, rewarded-video and banner ads, as an asset
 * created from the editor's Create menu.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "MonetizationSettings", menuName = "MonetizationSettings")]
public class MonetizationSettings : ScriptableObject
{
	[Header("ANDROID MONETIZATION KEYS")]
	public string InterstitialKey;
	public string RewardVideoKey;
	public string BannerKey;

	[Header("iOS MONETIZATION KEYS")]
	public string InterstitialKeyiOs;
	public string RewardVideoKeyiOs;
	public string BannerKeyiOs;

}
