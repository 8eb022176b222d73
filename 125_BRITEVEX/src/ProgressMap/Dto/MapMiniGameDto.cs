/*
 * Names a mini game in map state by id and type, with an external flag; MapInfoController checks
 * type against an ignore list.
 */
namespace BRITEVEX.ProgressMap.Dto
{
    public class MapMiniGameDto
    {
        public string id;
        public string type;
        public bool external;
    }
}
