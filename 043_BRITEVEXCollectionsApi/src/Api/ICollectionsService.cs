/*
 * Contract for the service that keeps the current collections model. It exposes update and reset
 * operations for that model and read-only views of its unlock, visibility, completion and update
 * flags. It also gives the initial and current collection arrays, the rewards and the watermark
 * positions. It repeats the two ICollectionApi calls that return arrays, and
 * UpdateCollectionsState returns the fetched set through a task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Collections.Api.Dto;


namespace BRITEVEX.Collections.Api.Api
{
    public interface ICollectionsService
    {
        void UpdateCollectionsData(CollectionsSetDto collectionsSetDto);
        void ResetCollections();
        void UpdateWatermarksPositionInfo(List<WatermarkPositionInfoDto> watermarkInfos);
        void ResetModel();
        void UpdatePanelVisibility(bool isPanelHidden);
        bool UpdateLockUnlockState(bool isCollectionsUnlocked);
        Task<CollectionsSetDto> UpdateCollectionsState(string collectionSetName);
        bool IsPanelUnlocked { get; }
        bool IsPanelHidden { get; }
        bool IsCollectionsComplete { get; }
        CollectionDto[] InitCollectionsSet { get; }
        CollectionDto[] ActualCollectionsSet { get; }
        bool IsUpdateNeeded { get; }
        bool IsRewardsAvailable { get; }
        RewardDto[] Rewards { get; }
        List<WatermarkPositionInfoDto> WatermarkInfos { get; }

        Task<CollectionsSetDto[]> GetSegmentedCollectionsStates(string[] collectionSetsNames);
        Task<CollectionsSetDto[]> ApplyCollectionItemAction(string collectionSetName, int itemId, string actionType, string rewardGuid);
    }
}
