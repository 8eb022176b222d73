/*
 * Raw button entry; ClanNavigationModelBuilder converts its type string and copies the rest.
 */
namespace BRITEVEX.Clans.Arena.Navigation.Dto
{
    public class ClanNavigationItemDto
    {
        public int position;
        public string type;
        public string name;

        public ClanNavigationItemDto() { }
    }
}
