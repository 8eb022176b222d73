// A clan as the clans v2 server sends it (public/v2/clans[/{id}]); WithError stands for a failed read.
namespace BRITEVEX.Clans.API.Model.Dto
{
    public class ClanDto
    {
        public static readonly ClanDto WithError = new ClanDto();

        public string clanId;
        public string name;
        public string description;
        public string avatarId;
        public string type;
        public int minTierToJoin;
        public ClanJoinRestrictionsDto joinRestrictions;
        public int memberCapacity;
        public int memberCount;
        public long creationTsMs;
    }
}
