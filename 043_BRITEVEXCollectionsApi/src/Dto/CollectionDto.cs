/*
 * Data for one collection inside a CollectionsSetDto, held in public fields.
 */
namespace BRITEVEX.Collections.Api.Dto
{
    public class CollectionDto
    {
        public int id;
        public string name;
        public int count;
        public int[] icons;
        public int[] positions;
    }
}
