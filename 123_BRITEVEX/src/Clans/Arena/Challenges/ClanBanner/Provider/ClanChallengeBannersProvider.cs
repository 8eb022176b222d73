/*
 * Builds the clan lobby banner presenters for arena clan challenges. GetBanners runs on the main
 * thread and returns nothing when the feature is off. Otherwise it fetches the clan's short arena
 * challenge list and, through CreateBannerPresenters, waits for the banner asset bundle before
 * creating one presenter and view per challenge. The stop token is checked after every await. Once
 * cancellation is seen, the result is an empty array and any content already created is disposed,
 * so a caller never receives a partial list.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne.Src.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Model;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.Clans.Arena.Challenges.Arena;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.View;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

using System.Collections.Generic;



namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.Provider
{
    public class ClanChallengeBannersProvider : IClanBannersProvider
    {
        private readonly IClanChallengesService _challengesService;

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChallengeBannersProvider));

        /// <summary>
        /// Starts with an empty handler, so invoking it is possible without any subscriber.
        /// </summary>
        public event Action BannersUpdated = () => {};

        public ClanChallengeBannersProvider(
            IClanChallengesService challengesService,
            IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory,
            BRITEVEX.Segmentation.API.IFeatureProvider featureProvider)
        {
            _challengesService = challengesService;
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// The returned array is empty in four cases: the feature is disabled, the stop token is
        /// cancelled, the service returns null or no challenges, or presenter creation yields none.
        /// </summary>
        public async Task<IClanBannerPresenter[]> GetBanners(string clanId, CancellationToken stopToken)
        {
            // Checked before anything else, so calling this from another thread does not reach the
            // service.
            Guard.EnsureThread(Guard.ThreadType.Main);

            if (!_featureProvider.IsFeatureIdEnabled(BRITEVEX.Segmentation.API.GameFeatureString.ClanChallenges))
            {
                return Array.Empty<IClanBannerPresenter>();
            }

            var challengeModels = await _challengesService.GetShortChallengesList(
                clanId, new[] { ClanChallengesFeatureType.Arena });

            // Cancellation is checked right after the fetch, so a cancelled request does not go on
            // to asset loading.
            if (stopToken.IsCancellationRequested)
            {
                return Array.Empty<IClanBannerPresenter>();
            }

            if (challengeModels.IsNullOrEmpty())
            {
                Log.Info("Can not CreateClanChallengesView. ChallengeModels IsNullOrEmpty.");
                return Array.Empty<IClanBannerPresenter>();
            }

            var presenters = await CreateBannerPresenters(challengeModels, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return Array.Empty<IClanBannerPresenter>();
            }

            return presenters;
        }

        /// <summary>
        /// Presenters are created one at a time in the order of challengeModels, so the banners
        /// keep the service's order.
        /// </summary>
        private async Task<IClanBannerPresenter[]> CreateBannerPresenters(IChallengeShortModel[] challengeModels,
            CancellationToken stopToken)
        {
            var challengeBannerPresenters = new List<IClanBannerPresenter>();

            const string clanBannerAssetsId = "clan_lobby_challenge_banner";
            // The asset bundle is requested once for all banners. If it is not handled, no
            // presenter is built at all, rather than banners without their assets.
            var areAssetsHandled = await _assetsHandler.RequestAndWait(clanBannerAssetsId, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return Array.Empty<IClanBannerPresenter>();
            }

            if (!areAssetsHandled)
            {
                Log.Error(
                    LogCategory.Feature | LogCategory.Api,
                    "Clans Lobby challenge banner assets weren't loaded.");
                return Array.Empty<IClanBannerPresenter>();
            }

            foreach (var challengeModel in challengeModels)
            {
                var presenter = await _presenterFactory.CreateWithViewWithParamAsync<
                    ClanChallengeBannerPresenter,
                    ClanChallengeBannerView,
                    IChallengeShortModel>(challengeModel, stopToken, false);

                if (stopToken.IsCancellationRequested)
                {
                    // On cancellation, every presenter kept so far and the one just returned have
                    // their Content disposed before the empty result is returned.
                    challengeBannerPresenters.Each(bannerPresenter => bannerPresenter.Content?.Dispose());
                    presenter?.Content?.Dispose();
                    return Array.Empty<IClanBannerPresenter>();
                }

                // A null presenter is dropped, so the result can hold fewer banners than there
                // were challenges.
                if (presenter != null)
                {
                    challengeBannerPresenters.Add(presenter);
                }
            }

            return challengeBannerPresenters.ToArray();
        }

        public void Dispose()
        {
        }

        private readonly BRITEVEX.Segmentation.API.IFeatureProvider _featureProvider;
    }
}
