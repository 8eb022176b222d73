/*
 * Declares an asset loading contract whose only async method takes a CancellationToken and
 * completes with a bool.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor
{
    public interface IClansTournamentsMachineWidgetAssetsLoadingInteractor
    {
        Task<bool> LoadClansTournamentsMachineWidgetAssets(CancellationToken stopToken);
    }
}
