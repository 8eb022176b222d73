/*
 * Declares a builder that maps an array of ClansTournamentsShortInfoDto to an array of
 * ClansTournamentsShortInfoModel.
 */
using BRITEVEX.ClansTournaments.Common.Dto;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.ModelBuilder
{
    public interface IClansTournamentsShortInfoModelBuilder
    {
        ClansTournamentsShortInfoModel[] Build(ClansTournamentsShortInfoDto[] infoDtos);
    }
}
