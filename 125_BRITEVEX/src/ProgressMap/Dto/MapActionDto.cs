/*
 * Holds one action entry of a map DTO: its type string and whether it is active.
 */
namespace BRITEVEX.ProgressMap.Dto
{
    public class MapActionDto
    {
        public bool active;
        public string type;
    }
}
