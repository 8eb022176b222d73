/*
 * Holds short tournament summaries keyed by tournament id and picks the active one. A lookup that
 * misses returns ClansTournamentsShortInfoModel.Empty. The active pick is, among models with an
 * active timer, the one with the smallest TimeToEnd.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public class ClansTournamentsShortInfoStorage : IClansTournamentsShortInfoStorage, IClansTournamentShortInfoStorageStateMutable
    {
        private Dictionary<string, ClansTournamentsShortInfoModel> _shortModels = new Dictionary<string, ClansTournamentsShortInfoModel>();

        public void SetState(Dictionary<string, ClansTournamentsShortInfoModel> shortModels)
        {
            _shortModels = shortModels;
        }

        public ClansTournamentsShortInfoModel GetShortModel(string tournamentId)
        {
            if (!_shortModels.TryGetValue(tournamentId, out var shortInfoModel))
            {
                return ClansTournamentsShortInfoModel.Empty;
            }

            return shortInfoModel;
        }

        public ClansTournamentsShortInfoModel GetActiveShortModel()
        {
            // Example: active models ending in 30 and 10 minutes give the 10-minute one. With no
            // active model, FirstOrDefault yields null and the Empty sentinel is returned.
            return _shortModels.Values.Where(model => model.IsActiveTimer).OrderBy(model => model.TimeToEnd).FirstOrDefault() ?? ClansTournamentsShortInfoModel.Empty;
        }

        public bool HasTournaments => !_shortModels.IsNullOrEmpty();
        /// <summary>
        /// Compares against the Empty sentinel, so the full filter and sort run again on every
        /// read.
        /// </summary>
        public bool HasActiveTournaments => GetActiveShortModel() != ClansTournamentsShortInfoModel.Empty;
    }
}
