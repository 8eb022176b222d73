/*
 * Declares a builder that maps an array of ClansTournamentInfoDto to an array of
 * ClansTournamentInfoModel.
 */
using BRITEVEX.ClansTournaments.Common.Dto;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.ModelBuilder
{
    public interface IClansTournamentInfoModelBuilder
    {
        ClansTournamentInfoModel[] BuildModels(ClansTournamentInfoDto[] infoDtos);
    }
}
