/*
 * Contract for the remote collections calls: fetch one set's state, fetch several sets at once, or
 * apply an action to an item.
 */
using System.Threading.Tasks;
using BRITEVEX.Collections.Api.Dto;


namespace BRITEVEX.Collections.Api.Api
{
    public interface ICollectionApi
    {
        Task<CollectionsSetDto> GetCollectionsState(string collectionSetName);
        Task<CollectionsSetDto[]> GetSegmentedCollectionsStates(string[] collectionSetsNames);
        Task<CollectionsSetDto[]> ApplyCollectionItemAction(string collectionSetName, int itemId, string actionType, string rewardGuid);
    }
}
