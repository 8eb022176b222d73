// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.ShareTokenProvider is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial class ShareTokenProvider
    {
        public ShareTokenProvider() { }
        public virtual dynamic GetShareTokenForEvent(dynamic @event) => default;
        public ShareTokenProvider(dynamic sharedTokens) { }
    }
}
