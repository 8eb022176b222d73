/*
 * Holds one map item with its level, maximum level, status string and an untyped info payload;
 * MapModel matches items by id, groupId and type together.
 */
namespace BRITEVEX.ProgressMap.Dto
{
    public class MapItemDto
    {
        public int level;
        public int maxLevel;
        public int groupId;
        public int id;
        public string status;
        public string type;
        public object info;
    }
}
