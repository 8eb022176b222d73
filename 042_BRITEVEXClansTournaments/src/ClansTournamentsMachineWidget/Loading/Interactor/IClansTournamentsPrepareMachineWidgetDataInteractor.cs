/*
 * Declares a step that prepares widget data. It is awaited with a CancellationToken and completes
 * with a bool.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor
{
    public interface IClansTournamentsPrepareMachineWidgetDataInteractor
    {
        Task<bool> PrepareMachineWidgetData(CancellationToken stopToken);
    }
}
