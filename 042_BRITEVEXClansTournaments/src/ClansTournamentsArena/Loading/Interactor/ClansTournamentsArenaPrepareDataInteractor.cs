/*
 * Prepares arena data by running the refresh tournaments info command with the caller's stop token
 * and returning the command's task unchanged; success and cancellation handling belong entirely to
 * the command.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Command;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
    public class ClansTournamentsArenaPrepareDataInteractor : IClansTournamentsArenaPrepareDataInteractor
    {
        private readonly IRefreshClansTournamentsInfoCommand _refreshClansTournamentsInfoCommand;

        public ClansTournamentsArenaPrepareDataInteractor(
            IRefreshClansTournamentsInfoCommand refreshClansTournamentsInfoCommand)
        {
            _refreshClansTournamentsInfoCommand = refreshClansTournamentsInfoCommand;
        }

        public Task<bool> PrepareTournamentsArenaData(CancellationToken stopToken)
        {
            return _refreshClansTournamentsInfoCommand.Execute(stopToken);
        }
    }
}
