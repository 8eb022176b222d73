// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.Model.State.ClanChestsUserStateModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.Model.State
{
    public partial class ClanChestsUserStateModel
    {
        public static dynamic Empty { get; set; }
        public virtual int Points { get; set; }
        public virtual dynamic UserId { get; set; }
    }
}
