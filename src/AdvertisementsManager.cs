/*
 * Keeps one persistent object that loads and shows ads from AdMob, Facebook Audience Network,
 * IronSource, AdColony, AppLovin, Chartboost and AppNext, and grants coins for rewarded videos.
 * Start sets the static instance, keeps the object alive across scene loads and fires each
 * network's first request. After that, AdMob, Facebook, IronSource, AdColony and AppNext reload
 * from their own close callbacks. Each public Show method runs a fixed waterfall of private
 * helpers, and each helper returns true only when its network had an ad ready, so the first ready
 * network is the one shown. Reward adds coins in PlayerPrefs, and the sceneLoaded handler shows
 * the AdMob banner on two scenes only.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class AdvertisementsManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so a script that reads it before this object's first Start
    /// sees null. A second copy of this component would overwrite it.
    /// </summary>
    public static AdvertisementsManager instance;

    [Header("Banner ID")]
    public string AdMobBannerID;

    [Header("AdMob Interstitials")]

    public string AdMobInterstitialID_1;
    public string AdMobInterstitialID_2;
    public string AdMobInterstitialID_3;
    public string AdMobInterstitialID_4;
    public string AdMobInterstitialID_5;
    public string AdMobRewardedVideoID_1;
    /// <summary>
    /// Each slot holds one AdMob interstitial object, which is replaced by a new object after every
    /// close.
    /// </summary>
    private InterstitialAd adMob_Interstitial_1;
    private InterstitialAd adMob_Interstitial_2;
    private InterstitialAd adMob_Interstitial_3;
    private InterstitialAd adMob_Interstitial_4;
    private InterstitialAd adMob_Interstitial_5;
    private RewardBasedVideoAd adMob_RewardedVideo_1;

    [Header("Facebook")]

    public string FacebookInterstitialID_1;
    public string FacebookInterstitialID_2;
    public string FacebookInterstitialID_3;
    public string FacebookInterstitialID_4;
    public string FacebookInterstitialID_5;
    public string FacebookInterstitialID_6;
    public string FacebookInterstitialID_7;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_1;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_2;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_3;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_4;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_5;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_6;
    private AudienceNetwork.InterstitialAd facebook_Interstitial_7;

    [Header("IronSource")]

    public string IronSourceAppKey;

    private BannerView adMob_Banner;

    [Header("AdColony")]


    public string AdColonyAppID;
    public string AdColonyZoneID;

    private AdColony.InterstitialAd AdColonyInterstitial;

    [Header("AppNext")]

    public string AppNextInterstitialID;
    private appnext.Interstitial appNext_Interstitial;

    /// <summary>
    /// Each flag is set by its Facebook load callback and cleared as soon as Show is called. The
    /// Facebook Show helpers test these flags rather than asking the ad object.
    /// </summary>
    private bool isFacebookInterstitial_1_Loaded = false;
    private bool isFacebookInterstitial_2_Loaded = false;
    private bool isFacebookInterstitial_3_Loaded = false;
    private bool isFacebookInterstitial_4_Loaded = false;
    private bool isFacebookInterstitial_5_Loaded = false;
    private bool isFacebookInterstitial_6_Loaded = false;
    private bool isFacebookInterstitial_7_Loaded = false;
    private bool isAdColonyInitialized = false;
    /// <summary>
    /// Tracked by the AdColony callbacks, but ShowAdColony tests only whether AdColonyInterstitial
    /// is non-null.
    /// </summary>
    private bool isAdColonyAvailable = false;

    /// <summary>
    /// RewardBasedVideoAd.Instance is one shared object, so its handlers must be attached only
    /// once. Without this guard, every reload after a close would add another pair of handlers and
    /// pay the reward once more per pair.
    /// </summary>
    private bool AdMobRewardBasedEventHandlersSet = false;
    /// <summary>
    /// Set by the AppNext load callback and cleared when the ad opens or closes.
    /// ShowAppNextInterstitial tests only this flag.
    /// </summary>
    private bool isAppNextLoaded = false;

    /// <summary>
    /// Set when AdMob reports a reward. Update pays it through Reward() on the main thread and
    /// clears it.
    /// </summary>
    private bool shouldRewardUser = false;

    [HideInInspector]
    public bool isAdsTime = false;

    private string appversion;

    private GameObject homeAdsTime;
    private GameObject restartAdsTime;

    /// <summary>
    /// Starts every network at once. instance is set first so that callbacks and other scripts can
    /// reach this object, and DontDestroyOnLoad keeps the ads, their callbacks and the sceneLoaded
    /// handler alive across scene changes. AdColonyHandlers runs before ConfigureAdColony so the
    /// configuration callback is already attached when configuration completes.
    /// </summary>
    void Start()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        RequestAppNextInterstitial();
        InitializeIronSource();
        RequestAdmobInterstitial_1();
        RequestAdmobInterstitial_2();
        RequestAdmobInterstitial_3();
        RequestAdmobInterstitial_4();
        RequestAdmobInterstitial_5();
        RequestAdMobReward_1();
        RequestFacebookInterstitial_1();
        RequestFacebookInterstitial_2();
        RequestFacebookInterstitial_3();
        RequestFacebookInterstitial_4();
        RequestFacebookInterstitial_5();
        RequestFacebookInterstitial_6();
        RequestFacebookInterstitial_7();
        RequestAdMobBanner();
        AdColonyHandlers();
        ConfigureAdColony();
        InitializeAppLovin();
        SetupChartboostHandlers();
    }

    void Update()
    {
        if (shouldRewardUser)
        {
            // The flag is cleared before Reward runs, so a Reward that throws is not retried on
            // every following frame.
            shouldRewardUser = false;
            Reward();
        }
    }

    #region ADMOB FUNCTIONS

    #region INTERSTITIAL

    //-----ADMOB INTERSTITIAL FUNCTIONS-----

    private void RequestAdmobInterstitial_1()
    {
        // AdMob interstitial objects are single-use, so each request builds a new one, and the
        // close handler is attached to that new object.
        adMob_Interstitial_1 = new InterstitialAd(AdMobInterstitialID_1);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_1.LoadAd(request);
        adMob_Interstitial_1.OnAdClosed += AdMob_Insterstitial_1_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_1()
    {
        // Returns false without reloading when nothing is ready. This slot reloads only from its
        // close handler.
        if (adMob_Interstitial_1.IsLoaded())
        {
            adMob_Interstitial_1.Show();
            return true;
        }

        return false;
    }

    private void DestroyAdmobInterstitial_1()
    {
        if (adMob_Interstitial_1 != null)
        {
            adMob_Interstitial_1.Destroy();
        }
    }

    /// <summary>
    /// Releases the shown object, then requests a new one into the same slot. This is the only path
    /// by which slot 1 refills for its next placement.
    /// </summary>
    private void AdMob_Insterstitial_1_OnAdClosed(object sender, System.EventArgs e)
    {
        DestroyAdmobInterstitial_1();
        RequestAdmobInterstitial_1();
    }

    private void RequestAdmobInterstitial_2()
    {
        adMob_Interstitial_2 = new InterstitialAd(AdMobInterstitialID_2);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_2.LoadAd(request);
        adMob_Interstitial_2.OnAdClosed += AdMob_Insterstitial_2_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_2()
    {
        if (adMob_Interstitial_2.IsLoaded())
        {
            adMob_Interstitial_2.Show();
            return true;
        }

        return false;
    }

    private void DestroyAdmobInterstitial_2()
    {
        if (adMob_Interstitial_2 != null)
        {
            adMob_Interstitial_2.Destroy();
        }
    }

    /// <summary>
    /// Same release-then-request refill as slot 1.
    /// </summary>
    private void AdMob_Insterstitial_2_OnAdClosed(object sender, System.EventArgs e)
    {
        DestroyAdmobInterstitial_2();
        RequestAdmobInterstitial_2();
    }

    private void RequestAdmobInterstitial_3()
    {
        adMob_Interstitial_3 = new InterstitialAd(AdMobInterstitialID_3);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_3.LoadAd(request);
        adMob_Interstitial_3.OnAdClosed += AdMob_Insterstitial_3_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_3()
    {
        if (adMob_Interstitial_3.IsLoaded())
        {
            adMob_Interstitial_3.Show();
            return true;
        }

        return false;
    }

    private void DestroyAdmobInterstitial_3()
    {
        if (adMob_Interstitial_3 != null)
        {
            adMob_Interstitial_3.Destroy();
        }
    }

    /// <summary>
    /// Same release-then-request refill as slot 1.
    /// </summary>
    private void AdMob_Insterstitial_3_OnAdClosed(object sender, System.EventArgs e)
    {
        DestroyAdmobInterstitial_3();
        RequestAdmobInterstitial_3();
    }

    private void RequestAdmobInterstitial_4()
    {
        adMob_Interstitial_4 = new InterstitialAd(AdMobInterstitialID_4);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_4.LoadAd(request);
        adMob_Interstitial_4.OnAdClosed += AdMob_Insterstitial_4_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_4()
    {
        if (adMob_Interstitial_4.IsLoaded())
        {
            adMob_Interstitial_4.Show();
            return true;
        }

        return false;
    }

    private void DestroyAdmobInterstitial_4()
    {
        if (adMob_Interstitial_4 != null)
        {
            adMob_Interstitial_4.Destroy();
        }
    }

    /// <summary>
    /// Same release-then-request refill as slot 1.
    /// </summary>
    private void AdMob_Insterstitial_4_OnAdClosed(object sender, System.EventArgs e)
    {
        DestroyAdmobInterstitial_4();
        RequestAdmobInterstitial_4();
    }

    private void RequestAdmobInterstitial_5()
    {
        adMob_Interstitial_5 = new InterstitialAd(AdMobInterstitialID_5);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_5.LoadAd(request);
        adMob_Interstitial_5.OnAdClosed += AdMob_Insterstitial_5_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_5()
    {
        if (adMob_Interstitial_5.IsLoaded())
        {
            adMob_Interstitial_5.Show();
            return true;
        }

        return false;
    }

    private void DestroyAdmobInterstitial_5()
    {
        if (adMob_Interstitial_5 != null)
        {
            adMob_Interstitial_5.Destroy();
        }
    }

    /// <summary>
    /// Same release-then-request refill as slot 1.
    /// </summary>
    private void AdMob_Insterstitial_5_OnAdClosed(object sender, System.EventArgs e)
    {
        DestroyAdmobInterstitial_5();
        RequestAdmobInterstitial_5();
    }

    #endregion

    #region Reward

    //-----ADMOB REWARD FUNCTIONS-----

    private void RequestAdMobReward_1()
    {
        // Takes the shared singleton rewarded object once. All later loads, including those from
        // the close handler, go through RequestAdmobReward_1 and reuse this same object.
        adMob_RewardedVideo_1 = RewardBasedVideoAd.Instance;
        RequestAdmobReward_1();
    }

    private void RequestAdmobReward_1()
    {
        AdRequest request = new AdRequest.Builder().Build();
        // The rewarded unit ID is passed with each load, not when the object is created.
        adMob_RewardedVideo_1.LoadAd(request, AdMobRewardedVideoID_1);

        if (!AdMobRewardBasedEventHandlersSet)
        {
            adMob_RewardedVideo_1.OnAdRewarded += AdMob_RewardedVideo_1_OnAdRewarded;
            adMob_RewardedVideo_1.OnAdClosed += AdMob_RewardedVideo_1_OnAdClosed;
            AdMobRewardBasedEventHandlersSet = true;
        }
    }

    /// <summary>
    /// A new rewarded ad is loaded after every close, whether or not a reward was granted.
    /// </summary>
    private void AdMob_RewardedVideo_1_OnAdClosed(object sender, EventArgs e)
    {
        RequestAdmobReward_1();
    }

    /// <summary>
    /// Changes no coins here. The amount in e is not read, and Update later pays Reward's fixed
    /// amount.
    /// </summary>
    private void AdMob_RewardedVideo_1_OnAdRewarded(object sender, Reward e)
    {
        shouldRewardUser = true;
    }

    private bool ShowAdmobRewardedVideo_1()
    {
        if (adMob_RewardedVideo_1.IsLoaded())
        {
            adMob_RewardedVideo_1.Show();
            return true;
        }

        // A miss starts no new load. The rewarded video reloads only after a close.
        return false;
    }
    #endregion

    #region Banner

    //-----ADMOB BANNER FUNCTIONS-----

    private void RequestAdMobBanner()
    {
        // Smart banner at the bottom-right. Hide is called right after LoadAd so the banner stays
        // invisible until a scene handler shows it.
        adMob_Banner = new BannerView(AdMobBannerID, AdSize.SmartBanner, AdPosition.BottomRight);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Banner.LoadAd(request);
        adMob_Banner.Hide();
        // The handlers are attached after LoadAd is called, on the same banner object.
        adMob_Banner.OnAdLoaded += AdMob_Banner_OnAdLoaded;
        adMob_Banner.OnAdFailedToLoad += AdMob_Banner_OnAdFailedToLoad;
    }

    private void AdMob_Banner_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {

    }

    /// <summary>
    /// Each completed load hides the banner again, so a fresh ad never appears on its own. Only
    /// ShowAdMobBanner makes it visible.
    /// </summary>
    private void AdMob_Banner_OnAdLoaded(object sender, System.EventArgs e)
    {
        adMob_Banner.Hide();
    }

    /// <summary>
    /// Called from OnLevelFinishedLoading. It is public so other scripts can toggle the banner as
    /// well.
    /// </summary>
    public void ShowAdMobBanner()
    {
        adMob_Banner.Show();
    }

    public void HideAdMobBanner()
    {
        adMob_Banner.Hide();
    }

    #endregion

    #endregion

    #region FACEBOOK FUNCTIONS

    #region INTERSTITIAL

    /// <summary>
    /// Each request builds a new ad object and attaches the load and close delegates before LoadAd.
    /// On close, the shown ad is disposed and a replacement is requested, so the loaded flag
    /// becomes true again only after the new load callback fires.
    /// </summary>
    private void RequestFacebookInterstitial_1()
    {
        facebook_Interstitial_1 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_1);
        facebook_Interstitial_1.Register(gameObject);
        facebook_Interstitial_1.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_1_Loaded = true;
        };
        facebook_Interstitial_1.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_1();
            RequestFacebookInterstitial_1();
        };
        facebook_Interstitial_1.LoadAd();
    }

    private bool ShowFacebookInterstitial_1()
    {
        if (isFacebookInterstitial_1_Loaded)
        {
            facebook_Interstitial_1.Show();
            // Clearing the flag right after Show means a second call before the next load returns
            // false instead of showing this ad again.
            isFacebookInterstitial_1_Loaded = false;
            return true;
        }

        return false;
    }

    private void DestroyFacebookInterstitial_1()
    {
        if (facebook_Interstitial_1 != null)
        {
            facebook_Interstitial_1.Dispose();
        }
    }

    /// <summary>
    /// Same build, attach and load sequence as slot 1.
    /// </summary>
    private void RequestFacebookInterstitial_2()
    {
        facebook_Interstitial_2 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_2);
        facebook_Interstitial_2.Register(gameObject);
        facebook_Interstitial_2.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_2_Loaded = true;
        };
        facebook_Interstitial_2.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_2();
            RequestFacebookInterstitial_2();
        };
        facebook_Interstitial_2.LoadAd();
    }

    private bool ShowFacebookInterstitial_2()
    {
        if (isFacebookInterstitial_2_Loaded)
        {
            facebook_Interstitial_2.Show();
            isFacebookInterstitial_2_Loaded = false;
            return true;
        }

        return false;
    }

    private void DestroyFacebookInterstitial_2()
    {
        if (facebook_Interstitial_2 != null)
        {
            facebook_Interstitial_2.Dispose();
        }
    }

    /// <summary>
    /// Same build, attach and load sequence as slot 1.
    /// </summary>
    private void RequestFacebookInterstitial_3()
    {
        facebook_Interstitial_3 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_3);
        facebook_Interstitial_3.Register(gameObject);
        facebook_Interstitial_3.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_3_Loaded = true;
        };
        facebook_Interstitial_3.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_3();
            RequestFacebookInterstitial_3();
        };
        facebook_Interstitial_3.LoadAd();
    }

    private bool ShowFacebookInterstitial_3()
    {
        if (isFacebookInterstitial_3_Loaded)
        {
            facebook_Interstitial_3.Show();
            isFacebookInterstitial_3_Loaded = false;
            return true;
        }
        else
        {
            // Unlike slots 1 and 2, a miss on slots 3 to 7 also disposes the current ad and starts
            // a new request. A load that has not finished is therefore restarted each time the
            // placement is reached.
            DestroyFacebookInterstitial_3();
            RequestFacebookInterstitial_3();
        }

        return false;
    }

    private void DestroyFacebookInterstitial_3()
    {
        if (facebook_Interstitial_3 != null)
        {
            facebook_Interstitial_3.Dispose();
        }
    }

    /// <summary>
    /// Same build, attach and load sequence as slot 1.
    /// </summary>
    private void RequestFacebookInterstitial_4()
    {
        facebook_Interstitial_4 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_4);
        facebook_Interstitial_4.Register(gameObject);
        facebook_Interstitial_4.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_4_Loaded = true;
        };
        facebook_Interstitial_4.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_4();
            RequestFacebookInterstitial_4();
        };
        facebook_Interstitial_4.LoadAd();
    }

    private bool ShowFacebookInterstitial_4()
    {
        if (isFacebookInterstitial_4_Loaded)
        {
            facebook_Interstitial_4.Show();
            isFacebookInterstitial_4_Loaded = false;
            return true;
        }
        else
        {
            // Same dispose-and-request on a miss as slot 3.
            DestroyFacebookInterstitial_4();
            RequestFacebookInterstitial_4();
        }

        return false;
    }

    private void DestroyFacebookInterstitial_4()
    {
        if (facebook_Interstitial_4 != null)
        {
            facebook_Interstitial_4.Dispose();
        }
    }

    /// <summary>
    /// Same build, attach and load sequence as slot 1.
    /// </summary>
    private void RequestFacebookInterstitial_5()
    {
        facebook_Interstitial_5 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_5);
        facebook_Interstitial_5.Register(gameObject);
        facebook_Interstitial_5.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_5_Loaded = true;
        };
        facebook_Interstitial_5.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_5();
            RequestFacebookInterstitial_5();
        };
        facebook_Interstitial_5.LoadAd();
    }

    private bool ShowFacebookInterstitial_5()
    {
        if (isFacebookInterstitial_5_Loaded)
        {
            facebook_Interstitial_5.Show();
            isFacebookInterstitial_5_Loaded = false;
            return true;
        }
        else
        {
            // Same dispose-and-request on a miss as slot 3.
            DestroyFacebookInterstitial_5();
            RequestFacebookInterstitial_5();
        }

        return false;
    }

    private void DestroyFacebookInterstitial_5()
    {
        if (facebook_Interstitial_5 != null)
        {
            facebook_Interstitial_5.Dispose();
        }
    }

    /// <summary>
    /// Same build, attach and load sequence as slot 1.
    /// </summary>
    private void RequestFacebookInterstitial_6()
    {
        facebook_Interstitial_6 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_6);
        facebook_Interstitial_6.Register(gameObject);
        facebook_Interstitial_6.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_6_Loaded = true;
        };
        facebook_Interstitial_6.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_6();
            RequestFacebookInterstitial_6();
        };
        facebook_Interstitial_6.LoadAd();
    }

    private bool ShowFacebookInterstitial_6()
    {
        if (isFacebookInterstitial_6_Loaded)
        {
            facebook_Interstitial_6.Show();
            isFacebookInterstitial_6_Loaded = false;
            return true;
        }
        else
        {
            // Same dispose-and-request on a miss as slot 3.
            DestroyFacebookInterstitial_6();
            RequestFacebookInterstitial_6();
        }

        return false;
    }

    private void DestroyFacebookInterstitial_6()
    {
        if (facebook_Interstitial_6 != null)
        {
            facebook_Interstitial_6.Dispose();
        }
    }

    /// <summary>
    /// Same build, attach and load sequence as slot 1.
    /// </summary>
    private void RequestFacebookInterstitial_7()
    {
        facebook_Interstitial_7 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_7);
        facebook_Interstitial_7.Register(gameObject);
        facebook_Interstitial_7.interstitialAdDidLoad = delegate ()
        {
            isFacebookInterstitial_7_Loaded = true;
        };
        facebook_Interstitial_7.interstitialAdDidClose = delegate ()
        {
            DestroyFacebookInterstitial_7();
            RequestFacebookInterstitial_7();
        };
        facebook_Interstitial_7.LoadAd();
    }

    private bool ShowFacebookInterstitial_7()
    {
        if (isFacebookInterstitial_7_Loaded)
        {
            facebook_Interstitial_7.Show();
            isFacebookInterstitial_7_Loaded = false;
            return true;
        }
        else
        {
            // Same dispose-and-request on a miss as slot 3.
            DestroyFacebookInterstitial_7();
            RequestFacebookInterstitial_7();
        }

        return false;
    }

    private void DestroyFacebookInterstitial_7()
    {
        if (facebook_Interstitial_7 != null)
        {
            facebook_Interstitial_7.Dispose();
        }
    }

    #endregion

    #endregion

    #region IRON SOURCE FUNCTIONS


    /// <summary>
    /// Reports the app start, turns on client-side callbacks, sets the user ID to the device's
    /// advertiser ID and initializes with IronSourceAppKey. It then attaches the interstitial
    /// events and starts the first load. Only the closed event does anything; the other handlers
    /// are empty.
    /// </summary>
    private void InitializeIronSource()
    {
        IronSource.Agent.reportAppStarted();
        IronSourceConfig.Instance.setClientSideCallbacks(true);
        string advertisingId = IronSource.Agent.getAdvertiserId();
        IronSource.Agent.validateIntegration();
        IronSource.Agent.setUserId(advertisingId);
        IronSource.Agent.init(IronSourceAppKey);
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
        IronSource.Agent.loadInterstitial();
    }

    private void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
    }

    private void InterstitialAdShowSucceededEvent()
    {

    }

    private void InterstitialAdShowFailEvent(IronSourceError error)
    {
    }

    private void InterstitialAdClickedEvent()
    {

    }

    private void InterstitialAdOpenedEvent()
    {
    }

    private void InterstitialAdClosedEvent()
    {
        // Starts loading the next interstitial right after one is closed.
        IronSource.Agent.loadInterstitial();
    }

    /// <summary>
    /// On a miss this starts a load and returns false, so a later placement can find an ad ready.
    /// </summary>
    private bool ShowIronSourceInterstitial()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
            return true;
        }
        else
        {
            IronSource.Agent.loadInterstitial();
            return false;
        }
    }
    #endregion

    #region APPLOVIN
    /// <summary>
    /// Initializes the SDK, preloads a rewarded ad and registers this object's name as the
    /// listener. The event strings that arrive are handled by onAppLovinEventReceived.
    /// </summary>
    private void InitializeAppLovin()
    {
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
        AppLovin.SetUnityAdListener(gameObject.name);
    }

    /// <summary>
    /// numberOfInterstitial is passed through as the placement, "1" to "7" from the Show methods.
    /// Only a single preloaded interstitial is checked for all placements, and a miss asks for a
    /// preload and returns false.
    /// </summary>
    private bool ShowAppLovinInterstitial(string numberOfInterstitial)
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial(numberOfInterstitial);
            return true;
        }
        else
        {
            AppLovin.PreloadInterstitial();
            return false;
        }
    }

    /// <summary>
    /// A miss requests no new load. Rewarded ads reload only after the HIDDENREWARDED event.
    /// </summary>
    private bool ShowAppLovinRewardedVideo()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial("Rewarded1");
            return true;
        }

        return false;
    }

    /// <summary>
    /// Matches event names by substring, checked in this order. Any text containing
    /// REWARDAPPROVEDINFO pays through Reward. LOADEDREWARDED and LOADREWARDEDFAILED are matched
    /// but do nothing.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            Debug.Log("AppLovin - Prilera ti je dao nagradu budi zahvalan");
            Reward();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {

        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {

        }
    }
    #endregion

    #region ADCOLONY

    /// <summary>
    /// Attaches every AdColony delegate. Configuration completes, one interstitial is requested,
    /// OnRequestInterstitial stores it, ShowAdColony plays it, and OnClosed drops it and requests
    /// the next. A failed request or an expiry clears the stored ad without requesting another.
    /// </summary>
    private void AdColonyHandlers()
    {
        AdColony.Ads.OnConfigurationCompleted += delegate (List<AdColony.Zone> zones_)
        {
            // A configuration with a null or empty zone list leaves AdColony uninitialized and
            // requests nothing.
            if (zones_ == null || zones_.Count <= 0)
                return;
            else
            {
                isAdColonyInitialized = true;
                RequestAdColony();
            }

        };

        AdColony.Ads.OnRequestInterstitial += delegate (AdColony.InterstitialAd ad_)
        {
            AdColonyInterstitial = ad_;
            isAdColonyAvailable = true;
        };

        AdColony.Ads.OnRequestInterstitialFailed += delegate ()
        {
            isAdColonyAvailable = false;
            AdColonyInterstitial = null;
        };

        AdColony.Ads.OnOpened += delegate (AdColony.InterstitialAd ad_)
        {
            isAdColonyAvailable = false;
        };

        AdColony.Ads.OnClosed += delegate (AdColony.InterstitialAd ad_)
        {
            isAdColonyAvailable = false;
            AdColonyInterstitial = null;
            RequestAdColony();
        };

        AdColony.Ads.OnExpiring += delegate (AdColony.InterstitialAd ad_)
        {
            AdColonyInterstitial = null;
            isAdColonyAvailable = false;
        };

        // Coins are added through Reward using its fixed amount, not the amount argument.
        AdColony.Ads.OnRewardGranted += delegate (string zoneId, bool success, string name, int amount)
        {
            Debug.Log("AdColony - Prilera ti je dao nagradu budi zahvalan");
            Reward();
        };

        AdColony.Ads.OnCustomMessageReceived += delegate (string type, string message)
        {

        };
    }

    /// <summary>
    /// Configures a single zone, AdColonyZoneID, with any orientation allowed. RequestAdColony
    /// requests from the same zone.
    /// </summary>
    private void ConfigureAdColony()
    {
        AdColony.AppOptions appOptions = new AdColony.AppOptions();
        appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;
        string[] adZoneIDs = { AdColonyZoneID };
        AdColony.Ads.Configure(AdColonyAppID, appOptions, adZoneIDs);
    }

    private void RequestAdColony()
    {
        AdColony.AdOptions adOptions = new AdColony.AdOptions();
        // The pre-popup and post-popup options are turned on for every request.
        adOptions.ShowPrePopup = true;
        adOptions.ShowPostPopup = true;
        AdColony.Ads.RequestInterstitialAd(AdColonyZoneID, adOptions);
    }

    private bool ShowAdColony()
    {
        // Checks only the stored ad reference. OnClosed, OnExpiring and a failed request clear it.
        if (AdColonyInterstitial != null)
        {
            AdColony.Ads.ShowAd(AdColonyInterstitial);
            return true;
        }

        return false;
    }


    #endregion

    #region ChartBoost

    /// <summary>
    /// Only the reward and initialize events are attached. The first rewarded video is cached once
    /// Chartboost reports that it has initialized.
    /// </summary>
    void SetupChartboostHandlers()
    {
        ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        ChartboostSDK.Chartboost.didInitialize += Chartboost_didInitialize;

    }

    private void Chartboost_didInitialize(bool obj)
    {
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
    }

    /// <summary>
    /// Caches no new video here. The next one comes only from cacheChartboost.
    /// </summary>
    void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
    {
        Debug.Log("Chartboost - Prilera ti je dao nagradu budi zahvalan");
        Reward();
        RefreshCoinsCount();
    }

    /// <summary>
    /// Public entry point for caching another rewarded video at the default location.
    /// </summary>
    public void cacheChartboost()
    {
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
    }
    private bool ShowChartboost()
    {
        // Shows only a video that is already cached. A miss caches nothing.
        if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
            return true;
        }

        return false;
    }
    #endregion

    #region APPNEXT

    /// <summary>
    /// Creates a new interstitial object on each call and starts its load before attaching the
    /// delegates. ShowAppNextInterstitial calls this again on every miss, so each miss builds
    /// another object.
    /// </summary>
    public void RequestAppNextInterstitial()
    {

        appNext_Interstitial = new appnext.Interstitial(AppNextInterstitialID);
        appNext_Interstitial.loadAd();
        appNext_Interstitial.onAdLoadedDelegate += AppNext_Interstitial_onAdLoadedDelegate;
        appNext_Interstitial.onAdClosedDelegate += AppNext_Interstitial_onAdClosedDelegate;
        appNext_Interstitial.onAdErrorDelegate += AppNext_Interstitial_onAdErrorDelegate;
        appNext_Interstitial.onAdOpenedDelegate += AppNext_Interstitial_onAdOpenedDelegate;
    }

    private void AppNext_Interstitial_onAdOpenedDelegate(appnext.Ad ad)
    {
        isAppNextLoaded = false;
    }

    private void AppNext_Interstitial_onAdErrorDelegate(appnext.Ad ad, string error)
    {
    }

    private void AppNext_Interstitial_onAdClosedDelegate(appnext.Ad ad)
    {
        appNext_Interstitial.loadAd();
        // Reloads the same object after a close rather than building a new one. The flag stays
        // false until onAdLoaded fires.
        isAppNextLoaded = false;
    }

    private void AppNext_Interstitial_onAdLoadedDelegate(appnext.Ad ad)
    {
        isAppNextLoaded = true;
    }

    private bool ShowAppNextInterstitial()
    {
        if (isAppNextLoaded)
        {
            appNext_Interstitial.showAd();
            return true;
        }
        else
        {
            RequestAppNextInterstitial();
            return false;
        }
    }
    #endregion

    #region REWARDED VIDEOS

    /// <summary>
    /// Reads the stored MyCoins count (0 when the key is missing), adds 50 and saves at once, so
    /// 120 becomes 170. It then calls CoinsPanel.instance.refreshNovci, so it relies on
    /// CoinsPanel.instance being set whenever any network pays.
    /// </summary>
    public void Reward()
    {
        int myCoins = PlayerPrefs.GetInt("MyCoins");
        myCoins += 50;
        PlayerPrefs.SetInt("MyCoins", myCoins);
        PlayerPrefs.Save();
        CoinsPanel.instance.refreshNovci();
    }

    public void RefreshCoinsCount()
    {
        CoinsPanel.instance.refreshNovci();
    }


    #endregion

    /// <summary>
    /// Releases all five AdMob and all seven Facebook interstitials, plus the banner. It requests
    /// no replacements.
    /// </summary>
    public void DestroyInterstitials()
    {
        DestroyAdmobInterstitial_1();
        DestroyAdmobInterstitial_2();
        DestroyAdmobInterstitial_3();
        DestroyAdmobInterstitial_4();
        DestroyAdmobInterstitial_5();
        DestroyFacebookInterstitial_1();
        DestroyFacebookInterstitial_2();
        DestroyFacebookInterstitial_3();
        DestroyFacebookInterstitial_4();
        DestroyFacebookInterstitial_5();
        DestroyFacebookInterstitial_6();
        DestroyFacebookInterstitial_7();
        adMob_Banner.Destroy();
    }

    /// <summary>
    /// Waterfall for one placement: Facebook slot 1, AdMob slot 1, AppLovin tag "1", AppNext, then
    /// IronSource. The branches are empty because only the short-circuit matters: the first helper
    /// that returns true stops the chain. Helpers that miss may start their own reload as a side
    /// effect, and if none is ready nothing is shown.
    /// </summary>
    public void ShowPlayInterstitial()
    {
        if (ShowFacebookInterstitial_1())
        {

        }
        else if (ShowAdmobInterstitial_1())
        {

        }
        else if (ShowAppLovinInterstitial("1"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }

    /// <summary>
    /// Rewarded order: AdColony, then AppLovin, Chartboost and AdMob. AdColony, AppLovin and
    /// Chartboost grant coins through their own callbacks. AdMob sets shouldRewardUser, which
    /// Update pays.
    /// </summary>
    public void ShowRewardedVideo()
    {
        // No helper in this chain reloads on a miss. If none is ready, no video plays and no coins
        // are paid.
        if (ShowAdColony())
        {

        }
        else if (ShowAppLovinRewardedVideo())
        {

        }
        else if (ShowChartboost())
        {

        }
        else if (ShowAdmobRewardedVideo_1())
        {

        }
    }

    /// <summary>
    /// Same chain as ShowPlayInterstitial, using Facebook and AdMob slot 2 and AppLovin tag "2".
    /// </summary>
    public void ShowMiniGamesExitInterstitial()
    {
        if (ShowFacebookInterstitial_2())
        {

        }
        else if (ShowAdmobInterstitial_2())
        {

        }
        else if (ShowAppLovinInterstitial("2"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }

    /// <summary>
    /// Same chain using Facebook and AdMob slot 3 and AppLovin tag "3".
    /// </summary>
    public void ShowMiniGame1Interstitial()
    {
        if (ShowFacebookInterstitial_3())
        {

        }
        else if (ShowAdmobInterstitial_3())
        {

        }
        else if (ShowAppLovinInterstitial("3"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }

    /// <summary>
    /// Same chain using Facebook and AdMob slot 4 and AppLovin tag "4".
    /// </summary>
    public void ShowMiniGame2Interstitial()
    {
        if (ShowFacebookInterstitial_4())
        {

        }
        else if (ShowAdmobInterstitial_4())
        {

        }
        else if (ShowAppLovinInterstitial("4"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }

    /// <summary>
    /// Same chain using Facebook and AdMob slot 5 and AppLovin tag "5".
    /// </summary>
    public void ShowMiniGame3Interstitial()
    {
        if (ShowFacebookInterstitial_5())
        {

        }
        else if (ShowAdmobInterstitial_5())
        {

        }
        else if (ShowAppLovinInterstitial("5"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }

    /// <summary>
    /// Uses Facebook slot 6 but AdMob slot 1, which it shares with ShowPlayInterstitial. When
    /// either placement shows that ad, the other finds the slot empty until the close handler's
    /// reload completes.
    /// </summary>
    public void ShowMiniGame4Interstitial()
    {
        if (ShowFacebookInterstitial_6())
        {

        }
        else if (ShowAdmobInterstitial_1())
        {

        }
        else if (ShowAppLovinInterstitial("6"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }

    /// <summary>
    /// Uses Facebook slot 7 but AdMob slot 2, which it shares with ShowMiniGamesExitInterstitial. A
    /// show from either placement empties the slot for both until it reloads.
    /// </summary>
    public void ShowMiniGame5Interstitial()
    {
        if (ShowFacebookInterstitial_7())
        {

        }
        else if (ShowAdmobInterstitial_2())
        {

        }
        else if (ShowAppLovinInterstitial("7"))
        {

        }
        else if (ShowAppNextInterstitial())
        {

        }
        else if (ShowIronSourceInterstitial())
        {

        }
    }
    #region ON ENABLE DISABLE

    /// <summary>
    /// Attaching here and detaching in OnDisable keeps exactly one sceneLoaded subscription while
    /// this component is enabled.
    /// </summary>
    void OnEnable()
    {
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        // The banner is shown only on these two scenes and hidden on every other one. The first
        // scene's load fires this handler before Start creates the banner, which starts hidden.
        if (adMob_Banner == null)
        {
            return;
        }
        // Compares by scene name against the two Scenes constants. A scene that is loaded
        // additively also triggers this and changes the banner state.
        if (scene.name == Scenes.MINI_GAMES_SCENE || scene.name == Scenes.FREE_COINS_SCENE)
        {
            ShowAdMobBanner();
        }
        else
        {
            HideAdMobBanner();
        }
    }

    #endregion
}
