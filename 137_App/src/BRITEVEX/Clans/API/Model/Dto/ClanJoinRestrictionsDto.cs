// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.Dto.ClanJoinRestrictionsDto is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model.Dto
{
    public partial class ClanJoinRestrictionsDto
    {
        public virtual int minTierToJoin { get; set; }
    }
}
