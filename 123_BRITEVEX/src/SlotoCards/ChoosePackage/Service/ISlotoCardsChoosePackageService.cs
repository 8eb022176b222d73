using System.Threading.Tasks;
using BRITEVEX.SlotoCards.ChoosePackage.Model;

namespace BRITEVEX.SlotoCards.ChoosePackage.Service
{
    /// <summary>
    /// Safe wrappers over ISlotoCardsChoosePackageApi that return models rather than data transfer
    /// objects.
    /// </summary>
    public interface ISlotoCardsChoosePackageService
    {
        Task<ChoosePackageGameShortModel[]> GetChoosePackageGamesSafe();
        Task<ChoosePackageGameFullModel> GetChoosePackageGameFullModelSafe(string gameId);
        /// <summary>
        /// The bool result reports whether the play request succeeded.
        /// </summary>
        Task<bool> ChoosePackageSelectedPlaySafe(string gameId, int wedgeId);
    }
}
