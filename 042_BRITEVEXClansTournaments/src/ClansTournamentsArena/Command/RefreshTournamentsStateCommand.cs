/*
 * Fetches every tournament info model for a clan from the service and hands them to storage as one
 * map keyed by tournament id. Empty clan id, cancellation or a null response each return false,
 * and SetState is not called in those cases.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class RefreshTournamentsStateCommand : IRefreshTournamentsStateCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("RefreshTournamentsStateCommand");
        
        private readonly IClansTournamentsService _service;
        private readonly IClansTournamentStorageStateMutable _storageStateMutable;

        public RefreshTournamentsStateCommand(
            IClansTournamentsService service,
            IClansTournamentStorageStateMutable storageStateMutable
        )
        {
            _service = service;
            _storageStateMutable = storageStateMutable;
        }
        
        public async Task<bool> Execute(string clanId, CancellationToken stopToken)
        {
            if (string.IsNullOrEmpty(clanId))
            {
                Log.Error("Can not RefreshTournamentsState, because clanId IsNullOrEmpty");
                return false;
            }

            var models = await _service.GetTournamentsInfo(clanId);
            // Cancellation is checked before the null check, so a stop request wins over a bad
            // response.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Can not RefreshTournamentsState, stopToken.IsCancellationRequested");
                return false;
            }
            if (models == null)
            {
                Log.Error("Can not RefreshTournamentsState, because models == null");
                return false;
            }

            // For example, models with ids "a" and "b" become {"a": modelA, "b": modelB}. An empty
            // list yields an empty map, which is still stored. ToDictionary throws on a duplicate
            // or null TournamentId.
            var state = (from model in models select new KeyValuePair<string, ClansTournamentInfoModel>(model.TournamentId, model)).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            _storageStateMutable.SetState(state);
            
            return true;
        }
    }
}
