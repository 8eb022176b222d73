using System;
using System.Threading.Tasks;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.PickGame.API.Service
{
    /// <summary>A player's progress towards each type of pick game, read from the server and kept by type.</summary>
    public interface IPickGameProgressService
    {
        event Action<PickGameProgressInfoModel> ProgressModelUpdated;

        Task<PickGameProgressInfoModel> GetPickGameProgressInfo(PickGameType type);

        PickGameProgressInfoModel GetCachedProgressInfo(PickGameType type);
    }
}
