/*
 * Collection service controller with silent and normal updates, key registration and an item
 * action call. It reports data and errors through events.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.Collections.Api.Dto;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PetBook.Controllers
{
    public interface IPetBookCollectionService : IControllerBase, IDisposable
    {
        Task<bool> UpdateCollectionsSilent();

        Task<CollectionsSetDto[]> ApplyCollectionItemAction(
            string pagePageItemsKey,
            int selectedWildItemServerId,
            string actionType,
            string guid);

        void AddCollectionKey(string key);

        event Action<CollectionsSetDto[], bool> OnDataUpdated;

        event Action ErrorOnUpdateCollections;
        event Action ErrorOnApplyCollectionItemAction;

        /// <summary>
        /// Unlike UpdateCollectionsSilent, this takes an immediately flag.
        /// </summary>
        Task<bool> UpdateCollections(bool immediately);
    }
}
