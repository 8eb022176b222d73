/*
 * Loads short tournament info for a clan from the service and stores it in mutable state as a
 * dictionary keyed by tournament id. It returns false without writing state in three cases: the
 * clan id is null or empty, cancellation is seen after the request, or the service returns null.
 * Any non-null result is stored, including an empty one.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command
{
    public class RefreshClansTournamentShortInfoStateCommand : IRefreshClansTournamentShortInfoStateCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(
            nameof(RefreshClansTournamentShortInfoStateCommand));
        
        private readonly IClansTournamentsShortInfoService _service;
        private readonly IClansTournamentShortInfoStorageStateMutable _storageStateMutable;

        public RefreshClansTournamentShortInfoStateCommand(IClansTournamentsShortInfoService service,
            IClansTournamentShortInfoStorageStateMutable storageStateMutable)
        {
            _service = service;
            _storageStateMutable = storageStateMutable;
        }

        public async Task<bool> Execute(string clanId, CancellationToken stopToken)
        {
            if (string.IsNullOrEmpty(clanId))
            {
                Log.Error("Can not RefreshTournamentsShortInfoState, because clanId IsNullOrEmpty");
                
                return false;
            }

            // The stop token is not passed to the service, so the request always runs to
            // completion. Cancellation is checked only afterwards, and a result that arrives after
            // cancellation is discarded.
            var models = await _service.GetTournamentsShortInfo(clanId);

            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Can not RefreshTournamentsShortInfoState, stopToken.IsCancellationRequested");
                
                return false;
            }

            if (models == null)
            {
                Log.Error("Can not RefreshTournamentsShortInfoState, because models == null");
                
                return false;
            }

            // ToDictionary throws if two models share a TournamentId or if one has a null id. Ids
            // "a" and "b" give {"a": modelA, "b": modelB}, and an empty list stores an empty
            // dictionary and returns true.
            var newState = models.ToDictionary(m => m.TournamentId, m => m);
            _storageStateMutable.SetState(newState);

            return true;
        }
    }
}
