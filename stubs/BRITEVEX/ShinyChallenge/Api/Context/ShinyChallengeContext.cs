// Stand-in written from the program's callers: BRITEVEX.ShinyChallenge.Api.Context.ShinyChallengeContext is used here but not held by this program.

namespace BRITEVEX.ShinyChallenge.Api.Context
{
    public partial class ShinyChallengeContext
    {
        public ShinyChallengeContext() { }
        public ShinyChallengeContext(global::SF.Common.UI.IViewContext arg0, int regularAlbumId, int challengeAlbumId, int newShinyCardsAmount, dynamic @default, bool isArchivedAlbum) { }
    }
}
