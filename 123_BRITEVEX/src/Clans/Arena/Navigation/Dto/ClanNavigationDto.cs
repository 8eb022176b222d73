/*
 * Raw navigation button list as read from an asset, before conversion into ClanNavigationModel.
 */
namespace BRITEVEX.Clans.Arena.Navigation.Dto
{
    public class ClanNavigationDto
    {
        public ClanNavigationItemDto[] items = Core.Utils.Array<ClanNavigationItemDto>.Empty;

        public ClanNavigationDto() { }
        public static readonly ClanNavigationDto Empty = new ClanNavigationDto();

    }
}
