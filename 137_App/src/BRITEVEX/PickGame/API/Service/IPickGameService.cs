using System.Threading.Tasks;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.PickGame.API.Service
{
    /// <summary>
    /// A pick game's board and picks, from the pick game service: the board of a game (kept as the type's last board),
    /// and a pick on it. A failed call gives the model's Empty.
    /// </summary>
    public interface IPickGameService
    {
        Task<PickGameBoardInfoModel> GetBoardInfo(long pickGameId, PickGameType type);

        Task<PickGamePickItemModel> PickItem(long pickGameId, int itemPosition, PickGameType type);

        /// <summary>The type's last board read (Empty until one is read).</summary>
        PickGameBoardInfoModel GetCachedBoardInfo(PickGameType type);
    }
}
