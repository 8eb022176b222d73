// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanListModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class ClanListModel
    {
        public ClanListModel() { }
        public ClanListModel(global::BRITEVEX.Clans.API.Model.ClanModel[] models) { }
        public virtual global::BRITEVEX.Clans.API.Model.ClanModel[] Clans { get; set; }
        public static global::BRITEVEX.Clans.API.Model.ClanListModel Empty { get; set; }
        public static global::BRITEVEX.Clans.API.Model.ClanListModel WithError { get; set; }
    }
}
