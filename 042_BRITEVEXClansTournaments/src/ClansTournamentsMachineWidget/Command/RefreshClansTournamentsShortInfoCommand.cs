/*
 * Runs a two-step refresh for a clan: first the tournament short-info state, then, only if storage
 * reports tournaments, the own clan info. After each await, cancellation is checked before the
 * step's result, so a cancelled run logs at info level, while a failed step logs an error; both
 * return false. When the state refresh leaves no tournaments, the method returns true without
 * fetching clan info. A true result therefore does not guarantee that clan info is stored.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command
{
    public class RefreshClansTournamentsShortInfoCommand : IRefreshClansTournamentsShortInfoCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(
            nameof(RefreshClansTournamentsShortInfoCommand));
        
        /// <summary>
        /// Read here only to decide whether the clan-info step should run.
        /// </summary>
        private readonly IClansTournamentsShortInfoStorage _storage;
        private readonly IRefreshClansTournamentShortInfoStateCommand _refreshTournamentsShortStateCommand;
        private readonly IClansTournamentsRefreshClanInfoCommand _clansTournamentsRefreshClanInfoCommand;

        public RefreshClansTournamentsShortInfoCommand(IClansTournamentsShortInfoStorage storage,
            IRefreshClansTournamentShortInfoStateCommand refreshTournamentsShortStateCommand,
            IClansTournamentsRefreshClanInfoCommand clansTournamentsRefreshClanInfoCommand)
        {
            _storage = storage;
            
            _refreshTournamentsShortStateCommand = refreshTournamentsShortStateCommand;
            _clansTournamentsRefreshClanInfoCommand = clansTournamentsRefreshClanInfoCommand;
        }

        public async Task<bool> Execute(string clanId, CancellationToken stopToken)
        {
            var isStateRefreshed = await _refreshTournamentsShortStateCommand.Execute(clanId, stopToken);
            // Cancellation is tested before the step result, so a run cancelled mid-request is
            // reported as cancelled rather than as a failed refresh.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Failed to RefreshClansTournamentsInfo. stopToken.IsCancellationRequested");
                return false;
            }

            if (!isStateRefreshed)
            {
                Log.Error("Failed to RefreshClansTournamentsInfo. isStateRefreshed == false");
                return false;
            }

            // With no tournaments the clan-info step is skipped and success is still reported.
            // Callers that need clan info must check storage themselves.
            if (!_storage.HasTournaments)
            {
                Log.Info("No available Tournament present");
                return true;
            }

            // The same clan id is used as the own clan id for the clan-info fetch.
            var isClanInfoRefreshed = await _clansTournamentsRefreshClanInfoCommand.Execute(clanId, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Failed to RefreshClanInfo. stopToken.IsCancellationRequested");
                return false;
            }
            
            if (!isClanInfoRefreshed)
            {
                Log.Error("Failed to RefreshClanInfo. isClanInfoRefreshed == false");
                return false;
            }
            
            return true;
        }
    }
}
