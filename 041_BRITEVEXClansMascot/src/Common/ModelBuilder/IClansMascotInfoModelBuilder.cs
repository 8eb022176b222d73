/*
 * Builds the domain info model from a fetched DTO, with the clan id passed as a separate argument.
 */
using BRITEVEX.ClansMascot.Common.Dto;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.ModelBuilder
{
    internal interface IClansMascotInfoModelBuilder
    {
        ClansMascotInfoModel BuildModel(ClansMascotInfoDto infoDto, string clanId);
    }
}
