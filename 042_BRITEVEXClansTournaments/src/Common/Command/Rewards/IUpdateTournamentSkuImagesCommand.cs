/*
 * Declares an async command that takes only a CancellationToken and completes with a bool.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.Common.Command.Rewards
{
    public interface IUpdateTournamentSkuImagesCommand
    {
        Task<bool> Execute(CancellationToken stopToken);
    }
}
