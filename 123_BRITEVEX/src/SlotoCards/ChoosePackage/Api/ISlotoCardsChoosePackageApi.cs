using System.Threading.Tasks;
using BRITEVEX.SlotoCards.ChoosePackage.Model;

namespace BRITEVEX.SlotoCards.ChoosePackage.Api
{
    /// <summary>
    /// Raw calls for the package-choice game. ISlotoCardsChoosePackageService exposes the safe
    /// versions.
    /// </summary>
    public interface ISlotoCardsChoosePackageApi
    {
        Task<ChoosePackageGameListDto> GetChoosePackageGamesInfo();
        Task<ChoosePackageGameFullDto> GetChoosePackageGameFullInfo(string gameId);
        /// <summary>
        /// wedgeId identifies the wedge the player selected in the game gameId.
        /// </summary>
        Task<ChoosePackageGamePlayDto> PackageSelectedPlayGame(string gameId, int wedgeId);
    }
}
