// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Content.Model.WallClosedParams is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public partial class WallClosedParams
    {
        public virtual global::BRITEVEX.Clans.Arena.Navigation.Content.Model.WallCloseSource CloseSource { get; set; }
        public virtual string WallId { get; set; }
    }
}
