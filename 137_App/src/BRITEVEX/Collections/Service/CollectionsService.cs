using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Collections.Api.Api;
using BRITEVEX.Collections.Api.Configs;
using BRITEVEX.Collections.Api.Dto;

namespace BRITEVEX.Collections.Service
{
    /// <summary>
    /// The collections feature logic (043's ICollectionsService), which no part holds: the state of the set last read
    /// (first and latest items, completion, rewards), the in-slot panel's lock and visibility, the watermark positions,
    /// and 043's server calls for sets read or changed by name.
    /// </summary>
    public class CollectionsService : ICollectionsService
    {
        private readonly ICollectionApi _collectionApi;

        public CollectionsService(ICollectionApi collectionApi)
        {
            _collectionApi = collectionApi;
        }

        public bool IsPanelUnlocked { get; private set; }
        public bool IsPanelHidden { get; private set; }
        public bool IsCollectionsComplete { get; private set; }
        public CollectionDto[] InitCollectionsSet { get; private set; }
        public CollectionDto[] ActualCollectionsSet { get; private set; }
        public bool IsUpdateNeeded { get; private set; } = true;
        public bool IsRewardsAvailable => Rewards != null && Rewards.Length > 0;
        public RewardDto[] Rewards { get; private set; }
        public List<WatermarkPositionInfoDto> WatermarkInfos { get; private set; } = new List<WatermarkPositionInfoDto>();

        /// <summary>The set's state as read: the first read is also the set the session started with.</summary>
        public void UpdateCollectionsData(CollectionsSetDto collectionsSetDto)
        {
            if (collectionsSetDto == null)
                return;
            if (InitCollectionsSet == null)
                InitCollectionsSet = collectionsSetDto.collections;
            ActualCollectionsSet = collectionsSetDto.collections;
            IsCollectionsComplete = collectionsSetDto.status == CollectionsStatus.Completed;
            Rewards = collectionsSetDto.rewards;
            IsUpdateNeeded = false;
        }

        /// <summary>Back to the set the session started with.</summary>
        public void ResetCollections()
        {
            ActualCollectionsSet = InitCollectionsSet;
            IsCollectionsComplete = false;
        }

        public void UpdateWatermarksPositionInfo(List<WatermarkPositionInfoDto> watermarkInfos)
        {
            WatermarkInfos = watermarkInfos ?? new List<WatermarkPositionInfoDto>();
        }

        public void ResetModel()
        {
            InitCollectionsSet = null;
            ActualCollectionsSet = null;
            IsCollectionsComplete = false;
            Rewards = null;
            WatermarkInfos = new List<WatermarkPositionInfoDto>();
            IsUpdateNeeded = true;
        }

        public void UpdatePanelVisibility(bool isPanelHidden)
        {
            IsPanelHidden = isPanelHidden;
        }

        /// <summary>True when the panel's lock changed.</summary>
        public bool UpdateLockUnlockState(bool isCollectionsUnlocked)
        {
            if (IsPanelUnlocked == isCollectionsUnlocked)
                return false;
            IsPanelUnlocked = isCollectionsUnlocked;
            return true;
        }

        public async Task<CollectionsSetDto> UpdateCollectionsState(string collectionSetName)
        {
            var set = await _collectionApi.GetCollectionsState(collectionSetName);
            UpdateCollectionsData(set);
            return set;
        }

        public Task<CollectionsSetDto[]> GetSegmentedCollectionsStates(string[] collectionSetsNames) =>
            _collectionApi.GetSegmentedCollectionsStates(collectionSetsNames);

        public Task<CollectionsSetDto[]> ApplyCollectionItemAction(string collectionSetName, int itemId, string actionType, string rewardGuid) =>
            _collectionApi.ApplyCollectionItemAction(collectionSetName, itemId, actionType, rewardGuid);
    }
}
