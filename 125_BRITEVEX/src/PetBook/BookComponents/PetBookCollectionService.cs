/*
 * Fetches collection states for a set of registered keys and broadcasts them through
 * OnDataUpdated, with separate error events for failed refreshes and failed item actions.
 * UpdateCollectionsSilent merges overlapping background refreshes into one UpdateCollections call.
 * ApplyCollectionItemAction pushes the server's returned state through the same OnDataUpdated
 * event.
 */
namespace BRITEVEX.PetBook.BookComponents
{
    using BRITEVEX.Collections.Api.Api;
    using BRITEVEX.Collections.Api.Dto;
    using SF.Common.Logging;
    using XLog;
    using System;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using BRITEVEX.PetBook.Controllers;
    using BRITEVEX.PetBook.Models.BookComponentConfigs;

    public class PetBookCollectionService : BookComponentBase<CollectionServiceConfig>, IPetBookCollectionService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PetBookCollectionService));

        /// <summary>
        /// Refresh shared by every UpdateCollectionsSilent caller that arrives before it completes;
        /// guarded by the lock object below.
        /// </summary>
        private Task<bool> _updateCollectionsSilentTask;

        private readonly ICollectionsService _collectionsService;

        private readonly List<string> _additionalCollectionKeys = new List<string>();
        private readonly object _updateCollectionsSilentTaskLock = new object();

        /// <summary>
        /// Empty default handlers let these events be raised without a null check. The bool on
        /// OnDataUpdated carries the immediately flag.
        /// </summary>
        public event Action<CollectionsSetDto[], bool> OnDataUpdated = (dtos, b) => { };
        public event Action ErrorOnUpdateCollections = () => { };
        public event Action ErrorOnApplyCollectionItemAction = () => { };

        public PetBookCollectionService(ICollectionsService collectionsService)
        {
            _collectionsService = collectionsService;
        }

        protected override void OnDispose()
        {

        }

        public async Task<bool> UpdateCollectionsSilent()
        {
            // Starts a refresh only when none exists or the last one has finished; a call made
            // while one is running awaits the same task and gets its result.
            lock (_updateCollectionsSilentTaskLock) {
                if (_updateCollectionsSilentTask == null || _updateCollectionsSilentTask.IsCompleted) {
                    _updateCollectionsSilentTask = UpdateCollections(false);
                }
            }
            return await _updateCollectionsSilentTask;
        }

        public async Task<bool> UpdateCollections(bool immediately)
        {
            Log.Info(LogCategory.Feature, "UpdateCollections");
            // Copying the keys keeps a key added during the awaits out of this refresh.
            var collectionKeys = new List<string>(_additionalCollectionKeys);

            // With no keys nothing is requested and OnDataUpdated is not raised, yet the refresh
            // still counts as a success.
            if (collectionKeys.Count == 0) {
                Log.Info(LogCategory.Feature, "Collections keys list empty.");
                return true;
            }


            CollectionsSetDto[] collectionsSetDtos = null;
            const int errorsCount = 3;
            // A null result counts as a failed attempt; up to three requests are made, stopping at
            // the first non-null answer.
            for (int i = 0; i < errorsCount; i++) {
                collectionsSetDtos = await _collectionsService.GetSegmentedCollectionsStates(collectionKeys.ToArray());

                // Checked after each attempt, so a stopped controller returns false without
                // raising any event.
                if (!IsControllerAlive) {
                    return false;
                }

                if (collectionsSetDtos != null) {
                    break;
                }
            }

            if (collectionsSetDtos == null) {
                Log.Error(LogCategory.Feature, "Can not get collections data.");
                ErrorOnUpdateCollections();
                return false;
            }

            OnDataUpdated(collectionsSetDtos, immediately);
            return true;
        }

        public async Task<CollectionsSetDto[]> ApplyCollectionItemAction(string pagePageItemsKey, int selectedWildItemServerId, string actionType, string guid)
        {
            var collectionsSet = await _collectionsService.ApplyCollectionItemAction(pagePageItemsKey,
                selectedWildItemServerId,
                actionType,
                guid);
            // Success pushes the returned state with immediately false. A null result is logged,
            // raises ErrorOnApplyCollectionItemAction and is returned to the caller.
            if (collectionsSet != null) {
                OnDataUpdated(collectionsSet, false);
            }

            if (collectionsSet == null) {
                Log.Error(LogCategory.Feature, "Can not apply action " + actionType + " on collectionSet " + pagePageItemsKey + ".");
                ErrorOnApplyCollectionItemAction();
            }

            return collectionsSet;
        }

        public void AddCollectionKey(string key)
        {
            // Null, empty and duplicate keys are ignored.
            if (!string.IsNullOrEmpty(key) && !_additionalCollectionKeys.Contains(key)) {
                _additionalCollectionKeys.Add(key);
            }
        }
    }
}
