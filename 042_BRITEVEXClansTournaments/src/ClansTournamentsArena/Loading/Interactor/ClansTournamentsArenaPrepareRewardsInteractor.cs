/*
 * Prepares arena reward data by running the command that updates the tournament rewards' external
 * info. It forwards the stop token and returns the command's bool task as is, with no logging,
 * retry or change to the result here.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Command;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
    public class ClansTournamentsArenaPrepareRewardsInteractor : IClansTournamentsArenaPrepareRewardsInteractor
    {
        private readonly IUpdateTournamentRewardsExternalInfoCommand _updateTournamentRewardsExternalInfoCommand;

        public ClansTournamentsArenaPrepareRewardsInteractor(
            IUpdateTournamentRewardsExternalInfoCommand updateTournamentRewardsExternalInfoCommand)
        {
            _updateTournamentRewardsExternalInfoCommand = updateTournamentRewardsExternalInfoCommand;
        }

        public Task<bool> PrepareTournamentsRewardsData(CancellationToken stopToken)
        {
            return _updateTournamentRewardsExternalInfoCommand.Execute(stopToken);
        }
    }
}
