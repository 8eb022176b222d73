// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanEditableModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class ClanEditableModel
    {
        public virtual string AvatarId { get; set; }
        public virtual dynamic Description { get; set; }
        public virtual string Id { get; set; }
        public virtual dynamic MemberCapacity { get; set; }
        public virtual dynamic MemberCount { get; set; }
        public virtual int MinTierToJoin { get; set; }
        public virtual string ModerateName { get; set; }
        public virtual dynamic Name { get; set; }
        public virtual dynamic Type { get; set; }
    }
}
