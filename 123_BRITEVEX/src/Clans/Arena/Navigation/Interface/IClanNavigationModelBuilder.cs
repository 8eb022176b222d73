/*
 * Declares building a clan navigation model from its DTO.
 */
using BRITEVEX.Clans.Arena.Navigation.Dto;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.Arena.Navigation.Interface
{
    public interface IClanNavigationModelBuilder
    {
        ClanNavigationModel Build(ClanNavigationDto dto);
    }
}
