// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Content.Model.ClanNavigationMainData is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public partial class ClanNavigationMainData
    {
        public virtual dynamic ClanId { get; set; }
        public virtual global::System.Threading.CancellationToken StopToken { get; set; }
    }
}
