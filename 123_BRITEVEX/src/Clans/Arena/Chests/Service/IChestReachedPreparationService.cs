/*
 * Declares asynchronous preparation of reached-chest data for an assets id, with a flag and a
 * property that expose the prepared result.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.Service
{
    public interface IChestReachedPreparationService
    {
        Task PrepareData(string assetsId);
        bool IsDataPrepared { get;  }
        ChestReachedPreparationModel GetData { get; }
    }    
}
