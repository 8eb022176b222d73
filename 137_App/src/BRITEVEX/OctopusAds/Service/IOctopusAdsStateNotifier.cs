using System;

namespace BRITEVEX.OctopusAds.Service
{
    /// <summary>
    /// The state of the rewarded video ads as the platform's mediation SDK reports it, raised on the game thread: a
    /// video opened, closed or failed to show (with the SDK's error), and a change of whether a video is available.
    /// </summary>
    public interface IOctopusAdsStateNotifier
    {
        event Action RewardedVideoAdClosed;
        event Action<string> RewardedVideoAdShowFailed;
        event Action RewardedVideoAdOpened;
        event Action<bool> RewardedVideoAvailabilityChanged;
    }
}
