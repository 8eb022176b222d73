/*
 * Declares a builder that maps ClanSimpleInfoDto entries to participant clan info models, with the
 * own clan id passed alongside.
 */
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Contracts;
namespace BRITEVEX.ClansTournaments.Common.ModelBuilder
{
    public interface ITournamentParticipantClanInfoModelBuilder
    {
        TournamentParticipantClanInfoModel[] BuildModels(ClanSimpleInfoDto[] dtos,
                                                            string ownClanId);
    }
}
