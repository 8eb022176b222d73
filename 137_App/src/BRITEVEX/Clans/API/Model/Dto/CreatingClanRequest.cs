// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.Dto.CreatingClanRequest is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model.Dto
{
    public partial class CreatingClanRequest
    {
        public virtual string avatarId { get; set; }
        public virtual dynamic description { get; set; }
        public virtual global::BRITEVEX.Clans.API.Model.Dto.ClanJoinRestrictionsDto joinRestrictions { get; set; }
        public virtual dynamic name { get; set; }
        public virtual dynamic type { get; set; }
    }
}
