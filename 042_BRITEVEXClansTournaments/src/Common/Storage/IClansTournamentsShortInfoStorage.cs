/*
 * Declares reads of short info: a lookup by tournament id, the active model, and flags for whether
 * any tournaments or any active ones exist.
 */
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface IClansTournamentsShortInfoStorage
    {
        ClansTournamentsShortInfoModel GetShortModel(string tournamentId);

        ClansTournamentsShortInfoModel GetActiveShortModel();

        bool HasTournaments { get; }

        bool HasActiveTournaments { get; }
    }
}
