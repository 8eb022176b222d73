/*
 * Turns the current chase's configured triggers into the list of view models for the triggers
 * scroll. It first awaits the ids of the inner-circle triggers, read from the chase's inner-circle
 * asset. It then walks the triggers in config order, combining each trigger's stored name,
 * description and image URL with its step value and an inner-circle flag. Two images from the
 * dynamic asset provider are shared by every item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Triggers.View.Data;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
    internal class XHuntTriggersScrollInteractor : IXHuntTriggersScrollInteractor
    {
        private readonly IXHuntContext _context;
        private readonly IXHuntStateStorage _storage;
        private readonly IXHuntTriggersAssetStorage _assetStorage;
        private readonly IXHuntConfigProvider _xHuntConfigProvider;
        private readonly IXHuntDynamicAssetProvider _dynamicAssetProvider;
        private readonly IXHuntGetInnerCircleTriggerIdsCommand _getInnerCircleTriggerIdsCommand;

        public XHuntTriggersScrollInteractor(
            IXHuntContext context,
            IXHuntStateStorage storage,
            IXHuntTriggersAssetStorage assetStorage,
            IXHuntConfigProvider xHuntConfigProvider,
            IXHuntDynamicAssetProvider dynamicAssetProvider,
            IXHuntGetInnerCircleTriggerIdsCommand getInnerCircleTriggerIdsCommand)
        {
            _context = context;
            _storage = storage;
            _assetStorage = assetStorage;
            _xHuntConfigProvider = xHuntConfigProvider;
            _dynamicAssetProvider = dynamicAssetProvider;
            _getInnerCircleTriggerIdsCommand = getInnerCircleTriggerIdsCommand;
        }

        public async Task<List<TriggerViewData>> GetTriggersViewData(CancellationToken token)
        {
            var viewDataList = new List<TriggerViewData>();

            var assetId = _xHuntConfigProvider.GetTriggersInnerCircleAssetId(_context.ChaseId);
            var innerTriggersIds = await _getInnerCircleTriggerIdsCommand.Execute(assetId, token);
            // On cancellation an empty list is returned instead of null, so callers always receive
            // a list.
            if (token.IsCancellationRequested)
            {
                return new List<TriggerViewData>();
            }

            // Requires a stored state for the context's chase; the order of this list sets the
            // order of the scroll items.
            var triggers = _storage.GetChaseState(_context.ChaseId).Config.Triggers;

            // Loaded once, outside the loop, because every item shows the same background and
            // collected icon.
            var triggersBackgroundAssetUrl = _dynamicAssetProvider.GetImage("xhunt_trigger_bg");
            var triggerCollectedIcon = _dynamicAssetProvider.GetImage("xhunt_trigger_collected_icon");

            foreach (var trigger in triggers)
            {
                // Expects an asset entry for every configured trigger id, such as the one
                // LoadDynamicAssets stores per trigger; the result is used without a check.
                var triggerAsset = _assetStorage.GetAsset(trigger.TriggerId);
                // Example: with inner ids {"a"} and triggers "a" and "b", only "a" is flagged as
                // inner.
                var isInner = innerTriggersIds.Contains(trigger.TriggerId);

                var triggerViewData = new TriggerViewData(
                    triggersBackgroundAssetUrl,
                    triggerCollectedIcon,
                    triggerAsset.Name,
                    triggerAsset.Description,
                    triggerAsset.DescriptionUrl,
                    trigger.Steps,
                    isInner);

                viewDataList.Add(triggerViewData);
            }

            return viewDataList;
        }
    }
}
