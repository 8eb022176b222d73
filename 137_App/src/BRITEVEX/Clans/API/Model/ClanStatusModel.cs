// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanStatusModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class ClanStatusModel
    {
        public ClanStatusModel() { }
        public virtual string ClanId { get; set; }
        public ClanStatusModel(string clanId, dynamic my, dynamic clanUserRole) { }
        public static global::BRITEVEX.Clans.API.Model.ClanStatusModel Empty { get; set; }
        public virtual global::BRITEVEX.Clans.API.Model.ClanUserRole UserRole { get; set; }
    }
}
