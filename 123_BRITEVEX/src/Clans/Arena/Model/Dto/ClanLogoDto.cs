/*
 * Describes a clan logo with three size URLs; a list's items, including those of the shared Empty
 * instance, start as an empty array rather than null.
 */
namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanLogoDto
    {
        public string id;
        public string smallLogoUrl;
        public string mediumLogoUrl;
        public string bigLogoUrl;
    }

    public class ClanLogoListDto
    {
        public static readonly ClanLogoListDto Empty = new ClanLogoListDto();

        public ClanLogoDto[] items = Core.Utils.Array<ClanLogoDto>.Empty;
    }
}
