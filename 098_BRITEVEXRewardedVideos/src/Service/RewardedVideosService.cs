/*
 * Implements rewarded-video operations on top of the server API and the ad provider service.
 * GetPlacements fetches and builds the placement group, initializes the provider on first use with
 * user data from the same response, and stamps each model with the provider's availability.
 * ShowVideo checks availability, obtains a view token from the server and hands it, with a
 * configured host, to the provider. API calls go through execution strategies that substitute a
 * fallback value or run a callback on recoverable exceptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using DynamicConfig;
using SF.Common.Utils;
using BRITEVEX.OctopusAds.Service;
using BRITEVEX.RewardedVideos.Api;
using BRITEVEX.RewardedVideos.Api.Dto;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Model;
using BRITEVEX.RewardedVideos.Model.Builder;
using BRITEVEX.RewardedVideos.View.Interface;
using Monosyne.Threading;
using Monosyne.Utils;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Contracts.Session;
using Monosyne;
using XLog;

namespace BRITEVEX.RewardedVideos.Service
{
    public class RewardedVideosService : IRewardedVideosService
    {
        private readonly IRewardedVideosApi _rewardedVideosApi;
        private readonly IOctopusAdsService _octopusAdsService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IAdPlacementGroupModelBuilder _placementGroupModelBuilder;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IFeatureProvider _featureProvider;

        private readonly IGameSession _gameSession;

        public RewardedVideosService(IRewardedVideosApi rewardedVideosApi, IOctopusAdsService octopusAdsService,
                                     IExecutionStrategies executionStrategies,
                                     IAdPlacementGroupModelBuilder placementGroupModelBuilder,
                                     IDynamicConfig dynamicConfig, IFeatureProvider featureProvider,
                                     IGameSession gameSession)
        {
            _rewardedVideosApi = rewardedVideosApi;
            _octopusAdsService = octopusAdsService;
            _executionStrategies = executionStrategies;
            _placementGroupModelBuilder = placementGroupModelBuilder;
            _dynamicConfig = dynamicConfig;
            _featureProvider = featureProvider;
            _gameSession = gameSession;
        }

        public async Task<AdsGroupModel> GetPlacements()
        {
            // On a recoverable exception the call yields AdPlacementsResponseDto.Empty, which the
            // group builder turns into AdsGroupModel.Empty.
            var dto = await Exec
                      .AsyncBlock(() => _rewardedVideosApi.GetPlacements())
                      .With(func => _executionStrategies.ReturnOnRecoverableException(func,
                                                                                      AdPlacementsResponseDto.Empty))
                      .Build();
            var adGroup = _placementGroupModelBuilder.Build(dto);

            var isPersonalAdsEnabled = _featureProvider.IsFeatureIdEnabled(GameFeatureString.RewardedVideosPersonalized);
            var octopusUserData = BuildOctopusUserData(dto.userInfo, isPersonalAdsEnabled, _gameSession.UserId);

            // The provider is initialized once, with user data from the first response that
            // arrives while it is uninitialized; later calls leave it as it is.
            if (!_octopusAdsService.IsInitialized)
            {
                _octopusAdsService.Initialize(octopusUserData);
            }

            // These flags are the baseline that AdModelsStorage compares against when the provider
            // later reports an availability change.
            foreach (var adModel in adGroup.AdModels)
            {
                adModel.IsAvailableOnProvider =
                    _octopusAdsService.IsVideoAvailable(AdPlacementStringConverter.ToStringPlacement(adModel.Placement));
            }

            return adGroup;
        }

        public async Task<bool> ShowVideo(AdModel adModel)
        {
            // An unknown placement converts to an empty string; if that passes the availability
            // check, GetVideoToken returns an empty token for it without calling the server.
            string placement = AdPlacementStringConverter.ToStringPlacement(adModel.Placement);
            Log.Info($"ShowVideo for placement {placement}");

            if (_octopusAdsService.IsVideoAvailable(placement))
            {
                string token = await GetVideoToken(placement);

                // IsNullOrEmpty covers both the empty-placement shortcut and whatever viewToken
                // the fallback DTO holds after a recoverable API failure.
                if (string.IsNullOrEmpty(token))
                {
                    Log.Info($"ShowVideo for placement {placement} failed, token is empty");
                }
                else
                {
                    Log.Info($"ShowVideo for placement {placement} with token");
                    string host = RetrieveViewVideoHost();
                    // The provider's own result is returned; every other path ends in false.
                    return await _octopusAdsService
                        .ShowVideo(placement, new Dictionary<string, string>() { { "token", token }, { "host", host } });
                }
            }
            else
            {
                Log.Info($"ShowVideo for placement {placement} failed, no video available");
            }

            return false;
        }

        public async Task<string> GetVideoToken(string placement)
        {
            // Only the exact empty string takes this shortcut; a null placement goes on to the API
            // call.
            if (placement == string.Empty)
            {
                return string.Empty;
            }

            var dto = await Exec
                      .AsyncBlock(() => _rewardedVideosApi.ViewVideo(placement))
                      .With(func => _executionStrategies.ReturnOnRecoverableException(func, new ViewVideoResponseDto()))
                      .Build();

            return dto.viewToken;
        }

        public async Task<bool> UpdatePersonalizedAds(bool isEnabled, bool isPopupShown, bool isPolicyAccepted)
        {
            bool result = true;
            // Consent is changed on the provider first and is not reverted if the server update
            // fails.
            _octopusAdsService.UpdateConsent(isEnabled);

            await Exec
                  .AsyncBlock(() => _rewardedVideosApi.PersonalizedAdsUpdate(isEnabled, isPopupShown, isPolicyAccepted))
                  .With(func => _executionStrategies.ExecuteOnRecoverableException(func, () => { result = false; }))
                  .Build();

            return result;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or observe its exceptions. When the
        /// provider is uninitialized, GetPlacements initializes it before the test runs.
        /// </summary>
        public async void TestAdNetworks()
        {
            if (!_octopusAdsService.IsInitialized)
            {
                await GetPlacements();
            }

            _octopusAdsService.TestAllAdNetworks();
        }

        private string RetrieveViewVideoHost()
        {
            string host = _dynamicConfig.Get<string>("stage_data:rewarded_videos_service_path");
            // Only a non-blank, well-formed absolute URI is accepted, and only its host name is
            // returned, so the scheme, port and path are dropped; anything else gives an empty
            // string.
            if (!string.IsNullOrWhiteSpace(host) && Uri.IsWellFormedUriString(host, UriKind.Absolute))
            {
                return new Uri(host).Host;
            }

            return string.Empty;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosService));

        private OctopusAdsUserData BuildOctopusUserData(AdUserDataDto adUserDataDto, bool isPersonalAdsSegmentEnabled,
                                                        string userId)
        {
            // Without user info the result is null, and GetPlacements passes that null to
            // Initialize.
            if (adUserDataDto == null)
            {
                return null;
            }

            return new OctopusAdsUserData()
            {
                JobId = adUserDataDto.jobId.ToString(),
                PersonalizedAdsEnabled = adUserDataDto.personalizedAds,
                PersonalizedAdsPopupShown = adUserDataDto.personalizedAdsPopupShown,
                PersonalAdsSegmentEnabled = isPersonalAdsSegmentEnabled,
                UserId = userId,
            };
        }
    }
}
