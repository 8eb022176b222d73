// What the wall tells on "BRITEVEX.Wall"/"WallClosed": which wall was closed and from where.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public partial class WallClosedParams
    {
        public WallClosedParams()
        {
        }

        public WallClosedParams(string wallId, global::BRITEVEX.Clans.Arena.Navigation.Content.Model.WallCloseSource closeSource)
        {
            WallId = wallId;
            CloseSource = closeSource;
        }

        public virtual global::BRITEVEX.Clans.Arena.Navigation.Content.Model.WallCloseSource CloseSource { get; set; }
        public virtual string WallId { get; set; }
    }
}
