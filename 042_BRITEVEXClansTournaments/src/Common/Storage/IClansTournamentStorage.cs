/*
 * Declares the read side of tournament storage. HasTournament checks a tournament id, and
 * GetTournamentInfoModel looks one up by that id. GetParticipantsModel looks up by tournament id
 * and own clan id. GetAsset maps an asset name to a string.
 */
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface IClansTournamentStorage
    {
        bool HasTournament(string tournamentId);

        ClansTournamentInfoModel GetTournamentInfoModel(string tournamentId);

        ClansTournamentParticipantsModel GetParticipantsModel(string ownClanId,
                                                                string tournamentId);

        string GetAsset(string assetName);
    }
}
