// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.UserClanStatusesModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class UserClanStatusesModel
    {
        public UserClanStatusesModel() { }
        public static global::BRITEVEX.Clans.API.Model.UserClanStatusesModel Empty { get; set; }
        public virtual global::BRITEVEX.Clans.API.Model.ClanStatusModel GetActiveUserClan() => default;
        public virtual global::BRITEVEX.Clans.API.Model.JoinClanState GetJoinClanState(string clanId) => default;
        public virtual bool IsInClan() => default;
        public UserClanStatusesModel(dynamic myClanStatus) { }
        public static global::BRITEVEX.Clans.API.Model.UserClanStatusesModel WithError { get; set; }
    }
}
