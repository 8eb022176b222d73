/*
 * Service contract that asynchronously yields a store bonus model and accepts a cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;

namespace BRITEVEX.SlotoStore.Service.StoreBonus
{
    public interface ISlotoStoreStoreBonusService
    {
        Task<SlotoStoreStoreBonusModel> RequestStoreBonus(CancellationToken cancellationToken);
    }
}
