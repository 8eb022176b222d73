/*
 * Plain field set describing a new clan, with the minimum tier as an integer.
 */
namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanCreatingDto
    {
        public string name;
        public string description;
        public string avatarId;
        public string type;
        public int minTierToJoin;
    }
}
