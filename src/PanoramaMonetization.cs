/*
 * Loads and shows Google Mobile Ads banner, interstitial and rewarded-video ads for the whole game
 * through one persistent instance. Awake sets the static Instance. Start reads the keys from the
 * settings asset and starts a load for each enabled ad kind. The Show methods display a loaded ad
 * or else request a new one. Interstitial and rewarded ads reload after each close, so one is
 * ready for the next show call.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class PanoramaMonetization : MonoBehaviour
{
	private string _bannerKey;
	private BannerView _bannerView;

	private InterstitialAd _interstitial;
	private string _interstitialKey;
	private RewardBasedVideoAd _rewardBasedVideo;
	private string _rewardedVideoKey;
	public AdPosition BannerAdPosition;

	public MonetizationSettings MonetizationAsset;
	public bool UseBannerAds;
	public bool UseInterstitialAds;

	public bool UseRewardAds;
	public static PanoramaMonetization Instance;

	public void Awake()
	{
		// The first instance becomes Instance and is kept across scene loads; any later copy
		// destroys its own object.
		if (Instance == null)
		{
			Instance = this;
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
		// Reward handlers are attached before the first load so that the closed handler can queue
		// the next video.
		if (UseRewardAds)
		{
			_rewardBasedVideo = RewardBasedVideoAd.Instance;

			_rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
			_rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
			_rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
			_rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
			_rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			_rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			_rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
		}

		// MonetizationAsset must be assigned, because Start reads it unconditionally. Only its
		// Android key fields are read here.
		_interstitialKey = MonetizationAsset.InterstitialKey;
		_rewardedVideoKey = MonetizationAsset.RewardVideoKey;
		_bannerKey = MonetizationAsset.BannerKey;

		if (UseInterstitialAds)
		{
			RequestInterstitial();
		}

		if (UseRewardAds)
		{
			RequestRewardBasedVideo();
		}

		if (UseBannerAds)
		{
			RequestBanner(BannerAdPosition);
		}
	}

	private void RequestBanner(AdPosition position)
	{
		// Handlers are subscribed before LoadAd so they receive the result of this load.
		_bannerView = new BannerView(_bannerKey, AdSize.SmartBanner, position);

		_bannerView.OnAdLoaded += HandleAdLoaded;
		_bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		_bannerView.OnAdOpening += HandleAdOpened;
		_bannerView.OnAdClosed += HandleAdClosed;
		_bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		_bannerView.LoadAd(CreateAdRequest());
	}

	private void RequestInterstitial()
	{
		// A new ad is built on each request because an interstitial shows once, and the one before it
		// is destroyed. The closed handler calls this to preload the next one.
		if (_interstitial != null)
		{
			_interstitial.Destroy();
		}
		_interstitial = new InterstitialAd(_interstitialKey);

		_interstitial.OnAdLoaded += HandleInterstitialLoaded;
		_interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		_interstitial.OnAdOpening += HandleInterstitialOpened;
		_interstitial.OnAdClosed += HandleInterstitialClosed;
		_interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		_interstitial.LoadAd(CreateAdRequest());
	}

	private void RequestRewardBasedVideo()
	{
		_rewardBasedVideo.LoadAd(CreateAdRequest(), _rewardedVideoKey);
	}

	/// <summary>
	/// Every load uses a fresh request built with default settings.
	/// </summary>
	private AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// If no ad is ready, nothing is shown and a new load starts, replacing the pending ad, so the
	/// player sees an ad only on a later call. _interstitial is set only in Start, so this must not
	/// run before Start.
	/// </summary>
	public void ShowInterstitial()
	{
		if (!UseInterstitialAds)
		{
			return;
		}

		if (_interstitial.IsLoaded())
		{
			_interstitial.Show();
		}
		else
		{
			RequestInterstitial();
		}
	}

	/// <summary>
	/// _bannerView exists only if UseBannerAds was true when Start ran.
	/// </summary>
	public void ShowBannerAd()
	{
		if(!UseBannerAds)
			return;
		
		_bannerView.Show();
	}

	public void HideBannerAd()
	{
		if(!UseBannerAds)
			return;
		
		_bannerView.Hide();
	}

	/// <summary>
	/// Any exception thrown here is caught and ignored, so callers get no sign of whether a video
	/// was shown.
	/// </summary>
	public void ShowRewardBasedVideo()
	{
		try
		{
			if (!UseRewardAds)
				return;
		
			if (_rewardBasedVideo.IsLoaded())
			{
				_rewardBasedVideo.Show();
			}
			else
			{
				RequestRewardBasedVideo();
			}
		}
		catch (Exception)
		{
		}
	}

	#region Banner callback handlers
	private void HandleAdLoaded (object sender, EventArgs args)
	{
	}

	private void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
	}

	private void HandleAdOpened (object sender, EventArgs args)
	{
	}

	private void HandleAdClosed (object sender, EventArgs args)
	{
	}

	private void HandleAdLeftApplication (object sender, EventArgs args)
	{
	}
	#endregion
	#region Interstitial callback handlers

	private void HandleInterstitialLoaded (object sender, EventArgs args)
	{
	}

	private void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
	}

	private void HandleInterstitialOpened (object sender, EventArgs args)
	{
	}

	private void HandleInterstitialClosed(object sender, EventArgs args)
	{
		RequestInterstitial();
	}

	private void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
	}

	#endregion
	#region RewardBasedVideo callback handlers

	private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
	}

	private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	private void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
	}

	private void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
	}

	/// <summary>
	/// Reloads after each close so a video is ready for the next ShowRewardBasedVideo call.
	/// </summary>
	private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		RequestRewardBasedVideo();
	}

	private void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
	}

	private void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
	}

	#endregion
}
