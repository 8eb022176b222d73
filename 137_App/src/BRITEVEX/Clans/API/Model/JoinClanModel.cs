// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.JoinClanModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class JoinClanModel
    {
        public JoinClanModel() { }
        public JoinClanModel(dynamic success) { }
        public virtual global::BRITEVEX.Clans.API.Model.ClanResponseResult Result { get; set; }
    }
}
