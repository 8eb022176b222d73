/*
 * Declares building a clans logo model from a logo list DTO.
 */
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Clans.Arena.Model.Dto;

namespace BRITEVEX.Clans.Arena.Interfaces.Model
{
    public interface IClansLogoModelBuilder
    {
        ClansLogoModel Build(ClanLogoListDto dto);
    }
}
