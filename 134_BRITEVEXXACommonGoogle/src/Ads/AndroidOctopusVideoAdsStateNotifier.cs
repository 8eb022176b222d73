/*
 * Receives Nornenia SDK listener callbacks, logs each one, and re-raises the relevant ones as
 * IOctopusAdsStateNotifier events through the thread environment's MarshalAsync. Opened, closed,
 * completed, show-failed and state-changed callbacks raise events, while clicks and impressions
 * are only logged. A closed callback and a completed callback for the same viewing yield a single
 * RewardedVideoAdClosed, because the flag set on the first is reset only when a video opens. The
 * events start with empty delegates, so raising them without subscribers does not throw.
 */
using System;
using Android.Runtime;
using Com.Telrania.Sdk.Mediation;
using Monosyne.Threading;
using BRITEVEX.OctopusAds.Service;
using XLog;

namespace BRITEVEX.XA.Common.Google.Ads
{
    public class AndroidOctopusVideoAdsStateNotifier : Java.Lang.Object, IOctopusAdsStateNotifier, IAdsListener
    {
        private readonly IThreadEnvironment _threadEnvironment;

        // Set once the closed event has been raised for the current viewing; cleared when a video opens.
        private bool _closedRaised;

        public event Action RewardedVideoAdClosed = delegate { };
        public event Action<string> RewardedVideoAdShowFailed = delegate { };
        public event Action RewardedVideoAdOpened = delegate { };
        public event Action<bool> RewardedVideoAvailabilityChanged = delegate {  };

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidOctopusVideoAdsStateNotifier));

        public AndroidOctopusVideoAdsStateNotifier(IThreadEnvironment threadEnvironment)
        {
            _threadEnvironment = threadEnvironment;
        }

        /// <summary>
        /// This constructor leaves _threadEnvironment null, so the ?. calls in every callback skip
        /// raising events on an instance built this way.
        /// </summary>
        public AndroidOctopusVideoAdsStateNotifier(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public void OnClicked(string placementName, AdType adType, string providerName, string trackingId)
        {
            Log.Info($"OnClicked {placementName}, {adType}, {providerName}, {trackingId}");
        }

        public void OnClosed(string placementName, AdType adType, string providerName, string trackingId, bool isComplete)
        {
            Log.Info($"OnClosed {placementName}, {adType}, {providerName}, {trackingId}, {isComplete}");
            // Example: OnRewardedVideoCompleted followed by OnClosed queues RaiseClosedOnce twice.
            // The first call raises the event and sets the flag, and the second returns early.
            _threadEnvironment?.MarshalAsync(RaiseClosedOnce);
        }

        private void RaiseClosedOnce()
        {
            if (_closedRaised) return;
            _closedRaised = true;
            RewardedVideoAdClosed();
        }

        public void OnFailedToShow(string placementName, AdType adType, string providerName, string trackingId, AdError error)
        {
            Log.Warn($"OnFailedToShow {placementName}, {adType}, {providerName}, {trackingId}, {error}");
            _threadEnvironment?.MarshalAsync(() => RewardedVideoAdShowFailed(error.ToString()));
        }

        public void OnImpression(string placementName, AdType adType, string providerName, string trackingId)
        {
            Log.Info($"OnImpression {placementName}, {adType}, {providerName}, {trackingId}");
        }

        public void OnOpened(string placementName, AdType adType, string providerName, string trackingId)
        {
            Log.Info($"OnOpened {placementName}, {adType}, {providerName}, {trackingId}");
            // The flag is cleared inside the marshalled action, so the reset and the closed checks
            // all happen through the same MarshalAsync path.
            _threadEnvironment?.MarshalAsync(() => { _closedRaised = false; RewardedVideoAdOpened(); });
        }

        public void OnRewardedVideoCompleted(string placementName, string providerName, string trackingId)
        {
            Log.Info($"OnRewardedVideoCompleted {placementName}, {providerName}, {trackingId}");
            // A completed video raises the same closed event as OnClosed; it is raised only once
            // per viewing.
            _threadEnvironment?.MarshalAsync(RaiseClosedOnce);
        }
        
        public void OnStateChanged(string placementName, AdType adType, AdState state, string trackingId)
        {
            Log.Info($"OnStateChanged {placementName}, {adType}, {state}, {trackingId}");
            // Availability is true only for AdState.Available; every other state reports false.
            _threadEnvironment?.MarshalAsync(() => RewardedVideoAvailabilityChanged(state == AdState.Available));
        }
    }
}
