using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.OctopusAds.Service
{
    /// <summary>
    /// The platform-independent part of the rewarded video service; the platform's subclass talks to its mediation
    /// SDK. Initialization hands the SDK the player's segmentation data and consent: consent counts as known only when
    /// the player is in the personalized-ads segment and has answered its popup, and as restricted unless personalized
    /// ads are enabled. A video is shown with the server's parameters (the view token and host the ad network calls
    /// back with); the show ends when the notifier reports the video closed (true) or failed (false). Availability
    /// changes from the notifier are passed on.
    /// </summary>
    public abstract class OctopusAdsServiceBase : IOctopusAdsService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OctopusAdsServiceBase));

        private TaskCompletionSource<bool> _pendingShow;

        protected OctopusAdsServiceBase(IOctopusAdsStateNotifier videoStateNotifier)
        {
            VideoStateNotifier = videoStateNotifier;
            VideoStateNotifier.RewardedVideoAdOpened += OnVideoOpened;
            VideoStateNotifier.RewardedVideoAdClosed += OnVideoClosed;
            VideoStateNotifier.RewardedVideoAdShowFailed += OnVideoShowFailed;
            VideoStateNotifier.RewardedVideoAvailabilityChanged += OnAvailabilityChanged;
        }

        protected IOctopusAdsStateNotifier VideoStateNotifier { get; }

        public bool IsInitialized { get; private set; }

        public event Action<bool> RewardedVideoAvailabilityChanged = delegate { };

        public virtual void Initialize(OctopusAdsUserData segmentUserData)
        {
            if (segmentUserData != null)
            {
                ConfigureSegmentation(segmentUserData);
                SetConsent(segmentUserData.PersonalAdsSegmentEnabled && segmentUserData.PersonalizedAdsPopupShown,
                    !segmentUserData.PersonalizedAdsEnabled);
            }
            IsInitialized = true;
        }

        public bool IsVideoAvailable(string placementName) => IsInitialized && IsVideoLoaded(placementName);

        public Task<bool> ShowVideo(string placementName, Dictionary<string, string> additionalParams)
        {
            if (!IsInitialized)
                return Task.FromResult(false);
            var show = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // A show still waiting for its end is over once another one starts.
            Interlocked.Exchange(ref _pendingShow, show)?.TrySetResult(false);
            SetAdditionalParams(additionalParams);
            ShowOctopusRewardedVideo(placementName);
            return show.Task;
        }

        public void UpdateConsent(bool isPersonalizedAdsEnabled) => SetConsent(true, !isPersonalizedAdsEnabled);

        public abstract void TestAllAdNetworks();

        public virtual void Dispose()
        {
            VideoStateNotifier.RewardedVideoAdOpened -= OnVideoOpened;
            VideoStateNotifier.RewardedVideoAdClosed -= OnVideoClosed;
            VideoStateNotifier.RewardedVideoAdShowFailed -= OnVideoShowFailed;
            VideoStateNotifier.RewardedVideoAvailabilityChanged -= OnAvailabilityChanged;
        }

        protected abstract void ShowOctopusRewardedVideo(string placementName);

        protected abstract bool IsVideoLoaded(string placementName);

        protected abstract void ConfigureSegmentation(OctopusAdsUserData segmentUserData);

        protected abstract void SetAdditionalParams(Dictionary<string, string> additionalParams);

        protected abstract void SetConsent(bool isKnown, bool isRestricted);

        private void OnVideoOpened() => Log.Info("Rewarded video opened");

        private void OnVideoClosed() => Interlocked.Exchange(ref _pendingShow, null)?.TrySetResult(true);

        private void OnVideoShowFailed(string error)
        {
            Log.Warn($"Rewarded video failed to show: {error}");
            Interlocked.Exchange(ref _pendingShow, null)?.TrySetResult(false);
        }

        private void OnAvailabilityChanged(bool isAvailable) => RewardedVideoAvailabilityChanged(isAvailable);
    }
}
