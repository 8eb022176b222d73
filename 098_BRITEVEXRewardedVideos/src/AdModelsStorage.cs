/*
 * Holds the current group of rewarded-video ad models and keeps their provider availability in
 * step with the ad service. UpdateAdModels replaces the whole group from IRewardedVideosService.
 * The RewardedVideoAvailabilityChanged subscription made in the constructor adjusts flags on the
 * existing models instead. Both paths announce changes with the same "RewardedVideosAdsUpdated"
 * event, and readers query models by placement or ask for the shortest remaining cooldown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.OctopusAds.Service;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Model;
using BRITEVEX.RewardedVideos.Service;

namespace BRITEVEX.RewardedVideos
{
    public class AdModelsStorage : IAdModelsStorage, IAdCooldownProvider, IDisposable
    {
        private readonly IRewardedVideosService _rewardedVideosService;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IOctopusAdsService _octopusService;

        /// <summary>
        /// Starts as the shared AdsGroupModel.Empty, so before the first UpdateAdModels, lookups
        /// return AdModel.Empty and the cooldown query returns 0.
        /// </summary>
        private AdsGroupModel _allAds = AdsGroupModel.Empty;

        public AdsGroupModel AdsGroupModel => _allAds;

        public bool IsPersonalizedAdsEnabled => _allAds.IsPersonalizedAdsEnabled;

        public AdModelsStorage(IRewardedVideosService rewardedVideosService, IEventBusPublisher eventBusPublisher,
                               IOctopusAdsService octopusService)
        {
            _rewardedVideosService = rewardedVideosService;
            _eventBusPublisher = eventBusPublisher;
            _octopusService = octopusService;
            _octopusService.RewardedVideoAvailabilityChanged += OnVideoAvailabilityChanged;
        }

        private void OnVideoAvailabilityChanged(bool availability)
        {
            bool ADsNeedToUpdate = false;
            foreach (var adModel in _allAds.AdModels)
            {
                // Only models whose stored flag disagrees with the reported value are re-queried
                // per placement, and the event fires only if a query flips a flag. With
                // availability true, a model at false whose placement now reports true flips and
                // triggers a publish, while a model already at true is skipped.
                if (adModel.IsAvailableOnProvider != availability)
                {
                    bool newState = _octopusService.IsVideoAvailable(AdPlacementStringConverter.ToStringPlacement(adModel.Placement));
                    ADsNeedToUpdate = ADsNeedToUpdate || (newState ^ adModel.IsAvailableOnProvider);
                    adModel.IsAvailableOnProvider = newState;
                }
            }

            if (ADsNeedToUpdate)
            {
                _eventBusPublisher.PublishSimple("BRITEVEX.RewardedVideos", "RewardedVideosAdsUpdated");
            }
        }

        public async Task UpdateAdModels()
        {
            // The whole group is swapped and the event is published on every call, even when
            // nothing changed.
            _allAds = await _rewardedVideosService.GetPlacements();
            _eventBusPublisher.PublishSimple("BRITEVEX.RewardedVideos", "RewardedVideosAdsUpdated");
        }

        public AdModel GetAdModel(AdPlacement placement)
        {
            return _allAds.GetModelByPlacement(placement);
        }

        public void Dispose()
        {
            _octopusService.RewardedVideoAvailabilityChanged -= OnVideoAvailabilityChanged;
        }

        public int GetNextCooldownSec()
        {
            if (_allAds.AdModels.Count > 0)
            {
                if (_allAds.AdModels.Any(model => model.IsCooldown))
                {
                    // Example: cooldown models with ActiveInSec 30 and 12 give 12; with no model
                    // in cooldown the result is 0.
                    return _allAds.AdModels.Where(model => model.IsCooldown).Select(model => model.ActiveInSec).Min();
                }
            }

            return 0;
        }
    }
}
