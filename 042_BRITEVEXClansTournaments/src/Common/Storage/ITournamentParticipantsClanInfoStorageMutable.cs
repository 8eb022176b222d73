/*
 * Adds writes to the participant clan storage: SetParticipantsClanModels takes an array of models,
 * and ClearData clears the stored data.
 */
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentParticipantsClanInfoStorageMutable : ITournamentParticipantsClanInfoStorage
    {
        void SetParticipantsClanModels(TournamentParticipantClanInfoModel[] clanInfoModels);

        void ClearData();
    }
}
