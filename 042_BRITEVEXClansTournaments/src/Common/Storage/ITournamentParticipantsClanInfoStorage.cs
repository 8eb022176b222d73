/*
 * Declares read access to participant clan models: the full array, a clan image URL, the own
 * clan's info and a lookup of one clan by id.
 */
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentParticipantsClanInfoStorage
    {
        TournamentParticipantClanInfoModel[] GetParticipantsClanModels { get; }

        string GetClanImageUrl { get; }

        TournamentParticipantClanInfoModel GetOwnClanInfo();
        TournamentParticipantClanInfoModel GetClanInfo(string clanId);
    }
}
