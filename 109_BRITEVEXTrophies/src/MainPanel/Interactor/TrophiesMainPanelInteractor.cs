/*
 * Loads and holds the state that the trophies main panel shows for the current machine. Refresh
 * loads the trophy state, each trophy's dynamic assets and the bundle rewards, then checks bet
 * eligibility and builds the view data through the builder. Only after that does it publish the
 * view data, status, progress and the trophy to highlight. SetSelectedItem and GetTrophyInfo work
 * on the view data from the last successful Refresh, so one must have run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Common.Cache;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.Storage;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Trophies.MainPanel.Builder;
using BRITEVEX.Trophies.MainPanel.Model;

namespace BRITEVEX.Trophies.MainPanel.Interactor
{
    public class TrophiesMainPanelInteractor : ITrophiesMainPanelInteractor
    {
        private readonly ILoadTrophiesStateCommand _loadTrophiesStateCommand;
        private readonly ILoadTrophiesDynamicAssets _loadTrophiesDynamicAssets;
        private readonly ITrophiesMachineInfoStorage _machineInfoStorage;
        private readonly ITrophiesPanelViewDataBuilder _viewDataBuilder;
        private readonly IBundlesService _bundlesService;
        private readonly ITrophiesPromoStorage _trophiesPromoStorage;

        public IReadOnlyList<TrophiesPanelViewData> TrophiesViewData { get; private set; }
        public string MachineProgress { get; private set; }
        public TrophiesStatus MachineStatus { get; private set; }

        /// <summary>
        /// Reads the machine info storage on each access, unlike the values that Refresh stores.
        /// </summary>
        public TrophiesMachineIconModel MachineIconModel
        {
            get { return _machineInfoStorage.MachineIconModel; }
        }

        public int TrophiesIdToHighlight { get; private set; }

        /// <summary>
        /// True only while the promo flag is set and its remaining time is above zero.
        /// </summary>
        public bool HasActivePromo
        {
            get { return _trophiesPromoStorage.IsActive.Value && _trophiesPromoStorage.TimeToEnd > 0; }
        }

        public TrophiesMainPanelInteractor(ILoadTrophiesStateCommand loadTrophiesStateCommand,
                                           ILoadTrophiesDynamicAssets loadTrophiesDynamicAssets,
                                           ITrophiesMachineInfoStorage machineInfoStorage,
                                           ITrophiesPanelViewDataBuilder viewDataBuilder,
                                           ITrophiesBundleServiceCache bundlesService,
                                           ITrophiesPromoStorage trophiesPromoStorage)
        {
            _viewDataBuilder = viewDataBuilder;
            // The bundle service cache is kept through its IBundlesService interface.
            _bundlesService = bundlesService;
            _loadTrophiesStateCommand = loadTrophiesStateCommand;
            _machineInfoStorage = machineInfoStorage;
            _loadTrophiesDynamicAssets = loadTrophiesDynamicAssets;
            _trophiesPromoStorage = trophiesPromoStorage;
        }

        public async Task<bool> Refresh(CancellationToken stopToken)
        {
            int machineId = _machineInfoStorage.MachineId;

            var stateModel = await _loadTrophiesStateCommand.Load(machineId, stopToken);

            // Returning false here leaves all the published properties as they were.
            if (stateModel.IsEmpty || stopToken.IsCancellationRequested) return false;
            
            var assetModels = new Dictionary<long, TrophiesDynamicAssetsModel>();

            // Assets load one trophy at a time, and a duplicate trophy index would make Add throw.
            foreach (var info in stateModel.TrophiesInfos)
            {
                var assetsModel = await _loadTrophiesDynamicAssets.Load(info.Index, stateModel.Group, stopToken);
                assetModels.Add(info.Index, assetsModel);
            }

            if (stopToken.IsCancellationRequested) return false;

            // Bundle ids are de-duplicated, so trophies that share a bundle lead to a single
            // request for it.
            var rewards =
                await
                    ExtractRewards(
                                   stateModel.TrophiesInfos.Where(p => p.BundleId.HasValue)
                                       .Select(p => p.BundleId.Value.ToString())
                                       .Distinct()
                                       .ToArray());

            // For example, a current bet of 500 against a minimum of 1000 makes eligibility false
            // for the whole panel.
            var eligibility = _machineInfoStorage.CurrentBet.Value >= _machineInfoStorage.MachineInfo.MinBetAmount;

            var viewData = await _viewDataBuilder.Build(stateModel, assetModels, eligibility, rewards);

            // A cancel here leaves the previous view data, status and progress untouched.
            if (stopToken.IsCancellationRequested) return false;

            TrophiesViewData = viewData;

            MachineStatus = stateModel.Status;
            // For example, an Earned of 3 and a Total of 10 give "3/10".
            MachineProgress = string.Format("{0}/{1}", stateModel.Earned, stateModel.Total);

            // With an active promo, the first promo trophy is highlighted; otherwise it is the
            // first Available non-promo trophy. The builder turns Available into NoEligible when
            // the bet is too low, so an ineligible panel falls back to the first trophy. That
            // fallback uses First(), which needs at least one entry.
            TrophiesIdToHighlight =
                (HasActivePromo
                    ? TrophiesViewData.FirstOrDefault(t => t.TrophiesType == TrophiesType.Promo)?.TrophiesIndex
                    : TrophiesViewData.Where(t => t.TrophiesType != TrophiesType.Promo)
                        .FirstOrDefault(t => t.State == TrophiesState.Available)?.TrophiesIndex) ??
                TrophiesViewData.First().TrophiesIndex;

            return true;
        }

        private async Task<Dictionary<string, List<BundleSkuUnitModel>>> ExtractRewards(string[] bundleIds)
        {
            // An empty id list returns an empty dictionary without calling the bundle service.
            if (bundleIds.Length == 0)
            {
                return new Dictionary<string, List<BundleSkuUnitModel>>();
            }

            // The keys are bundle Ids as strings, which matches how the builder looks rewards up.
            // ToDictionary throws if the service returns two bundles with the same Id.
            return (await _bundlesService.GetBundlesList(bundleIds)).ToDictionary(p => p.Id,
                p => p.AllSkuUnits.ToList());
        }

        public void SetSelectedItem(int trophyId)
        {
            foreach (var item in TrophiesViewData)
            {
                // Every item with a different index is deselected, and an unknown id leaves no
                // item selected.
                item.IsSelected = item.TrophiesIndex == trophyId;
            }
        }

        public TrophiesPanelViewData GetTrophyInfo(int trophyId)
        {
            // Returns null when no trophy has this index.
            return TrophiesViewData.FirstOrDefault(t => t.TrophiesIndex == trophyId);
        }
    }
}
