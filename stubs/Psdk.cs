// Stand-in for the TabTale PSDK, an ad and analytics service: a rewarded ad that a test or the host
// makes arrive and that the viewer watches or closes, and analytics events written to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TabTale.Plugins.PSDK
{
    public interface IPsdkAppsFlyer
    {
        void ReportPurchase(string price, string currency);
        IPsdkAppsFlyer GetImplementation();
        void psdkStartedEvent();
    }

    public class PsdkSingleton<T> where T : class, new()
    {
        static T instance;
        public static T Instance => instance ??= new T();
        internal static void Reset() => instance = null;
    }

    public class PsdkEventSystem
    {
        public event Action onRewardedAdIsReadyEvent;
        public event Action onRewardedAdIsNotReadyEvent;
        public event Action<bool> onRewardedAdDidClosedWithResultEvent;

        internal void RaiseReady() => onRewardedAdIsReadyEvent?.Invoke();
        internal void RaiseNotReady() => onRewardedAdIsNotReadyEvent?.Invoke();
        internal void RaiseClosed(bool watched) => onRewardedAdDidClosedWithResultEvent?.Invoke(watched);
    }

    public class RewardedAdsService
    {
        bool ready, open;
        static PsdkEventSystem Events => PsdkSingleton<PsdkEventSystem>.Instance;

        public bool IsAdReady() => ready;

        public void AdArrives()
        {
            ready = true;
            Events.RaiseReady();
        }

        public bool ShowAd()
        {
            if (!ready) return false;
            ready = false;
            open = true;
            Events.RaiseNotReady();
            return true;
        }

        public void WatchToEnd() => Close(true);
        public bool CloseEarly() => Close(false);

        bool Close(bool watched)
        {
            if (!open) return false;
            open = false;
            Events.RaiseClosed(watched);
            return true;
        }
    }

    public class AnalyticsService
    {
        public void LogEvent(long category, string eventName, IDictionary<string, object> parameters, bool timed) =>
            Debug.Log("Analytics " + category + " " + eventName + " " + string.Join(", ", parameters));
    }

    public class PSDKMgr
    {
        public static PSDKMgr Instance { get; private set; } = new PSDKMgr();

        readonly RewardedAdsService rewardedAds = new RewardedAdsService();
        readonly AnalyticsService analytics = new AnalyticsService();

        public RewardedAdsService GetRewardedAdsService() => rewardedAds;
        public AnalyticsService GetAnalyticsService() => analytics;
        public bool OnBackPressed() => rewardedAds.CloseEarly();

        internal static void Reset()
        {
            Instance = new PSDKMgr();
            PsdkSingleton<PsdkEventSystem>.Reset();
        }
    }
}
