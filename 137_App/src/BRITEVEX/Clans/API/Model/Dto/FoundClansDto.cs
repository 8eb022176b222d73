// A page of the clan search (clans/?offset=&search=): the found clans' ids and the offset of the next page; WithError
// stands for a failed search.
namespace BRITEVEX.Clans.API.Model.Dto
{
    public class FoundClansDto
    {
        public static readonly FoundClansDto WithError = new FoundClansDto();

        public string[] clansIds;
        public int nextOffset;
    }
}
