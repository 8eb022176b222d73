using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.OctopusAds.Service
{
    /// <summary>
    /// Rewarded video ads through the platform's mediation SDK: started once with the player's data, whether a
    /// placement has a video, showing one (true once the player closed it, false when it could not be shown), the
    /// personalized-ads consent, and availability changes.
    /// </summary>
    public interface IOctopusAdsService : IDisposable
    {
        bool IsInitialized { get; }

        event Action<bool> RewardedVideoAvailabilityChanged;

        void Initialize(OctopusAdsUserData segmentUserData);

        bool IsVideoAvailable(string placementName);

        Task<bool> ShowVideo(string placementName, Dictionary<string, string> additionalParams);

        void UpdateConsent(bool isPersonalizedAdsEnabled);

        void TestAllAdNetworks();
    }
}
