// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanUserListModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class ClanUserListModel
    {
        public ClanUserListModel() { }
        public ClanUserListModel(dynamic arg0) { }
        public static global::BRITEVEX.Clans.API.Model.ClanUserListModel Empty { get; set; }
        public virtual global::BRITEVEX.Clans.API.Model.ClanUserModel[] Users { get; set; }
        public static global::BRITEVEX.Clans.API.Model.ClanUserListModel WithError { get; set; }
    }
}
