/*
 * Drives loading for the set-completion flow. A strategy is chosen by matching its
 * SetCompletionKeyInfoName with that of the parameters' key info; it verifies the key info and
 * loads set states. LoadSetCompletionInfo then loads shiny info, optionally refreshes missing
 * bonuses, builds SetCompletionInfo objects through the factory and passes them to the load
 * handler. Assets are requested separately under the slotocardsv2_setcompletion name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Strategy;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Interactor
{
    internal class SetCompletionLoadingInteractor : ISetCompletionLoadingInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionLoadingInteractor));

        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IEnumerable<ILoadSetsStrategy> _loadSetsStrategies;
        private readonly ISetCompletionBonusService _setCompletionBonusService;
        private readonly ISetCompletedAlbumInfoLoader _setCompletedAlbumInfoLoader;
        private readonly ISetCompletionInfoFactory _setCompletionInfoFactory;
        private readonly ISetCompletionLoadHandler _setCompletionLoadHandler;

        public SetCompletionLoadingInteractor(IRemoteAssetsHandler remoteAssetsHandler,
            IEnumerable<ILoadSetsStrategy> loadSetsStrategies, ISetCompletionBonusService setCompletionBonusService,
            ISetCompletedAlbumInfoLoader setCompletedAlbumInfoLoader,
            ISetCompletionInfoFactory setCompletionInfoFactory, ISetCompletionLoadHandler setCompletionLoadHandler)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _loadSetsStrategies = loadSetsStrategies;
            _setCompletionBonusService = setCompletionBonusService;
            _setCompletedAlbumInfoLoader = setCompletedAlbumInfoLoader;
            _setCompletionInfoFactory = setCompletionInfoFactory;
            _setCompletionLoadHandler = setCompletionLoadHandler;
        }

        /// <summary>
        /// Returns the chosen strategy's verdict on the key info without loading anything.
        /// </summary>
        public bool CheckCompletedSets(SetCompletionParameters parameters)
        {
            var completionKeyInfo = parameters.CompletionKeyInfo;
            var loadSetsStrategy = GetLoadSetsStrategy(completionKeyInfo);
            return loadSetsStrategy.VerifySetCompletionKeyInfo(completionKeyInfo);
        }

        public Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return _remoteAssetsHandler.RequestAndWait("slotocardsv2_setcompletion", stopToken);
        }

        public async Task<bool> LoadSetCompletionInfo(SetCompletionParameters parameters, CancellationToken stopToken)
        {
            var completionKeyInfo = parameters.CompletionKeyInfo;
            var loadSetsStrategy = GetLoadSetsStrategy(completionKeyInfo);
            // Every await is followed by a cancellation check, and a cancelled run returns false
            // before anything is built or handled, so the handlers never see partial results.
            var setStateLoadingResults = await loadSetsStrategy.LoadSetsCompletionInfo(completionKeyInfo, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }
            var shinyInfo = await _setCompletedAlbumInfoLoader.LoadShinyInfo();
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }
            // The refresh comes before building because the factory looks up bonuses to decide
            // which restricted-album sets are kept and what rewards they carry.
            if (parameters.RefreshBonuses)
            {
                await RefreshBonuses(setStateLoadingResults, stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }
            }
            var setCompletionInfos = _setCompletionInfoFactory.BuildSetCompletionInfos(setStateLoadingResults, shinyInfo);
            _setCompletionLoadHandler.HandleCompletedSets(setCompletionInfos);
            return true;
        }

        /// <summary>
        /// Refreshes set by set and stops at the first call that returns true, so later sets are
        /// not refreshed in this pass; e.g. with three sets, a true on the first means one call in
        /// total. Cancellation is checked only after a false result.
        /// </summary>
        private async Task<Unit> RefreshBonuses(List<SetCompletionStateLoadingResult> setStateLoadingResults,
            CancellationToken stopToken)
        {
            foreach (var setState in setStateLoadingResults)
            {
                if (await _setCompletionBonusService.RefreshIfMissing(setState.Key.AlbumId, setState.Key.SetId, setState.Key.Iteration))
                {
                    break;
                }
                if (stopToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }
            }
            return Unit.Nothing;
        }

        /// <summary>
        /// First throws InvalidOperationException when no strategy has a matching name; when
        /// several match, the first in the injected order wins.
        /// </summary>
        private ILoadSetsStrategy GetLoadSetsStrategy(ISetCompletionParametersKeyInfo completionKeyInfo)
        {
            return _loadSetsStrategies.First(x => x.SetCompletionKeyInfoName == completionKeyInfo.SetCompletionKeyInfoName);
        }
    }
}
