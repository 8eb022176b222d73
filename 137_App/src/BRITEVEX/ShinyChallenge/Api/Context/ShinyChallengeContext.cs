/*
 * Holds what the album passes when it opens the shiny challenge: the view context to show it in,
 * the regular and shiny album ids, the count of new cards, where it was opened from, and whether
 * the regular album is archived. Each value is set once in the constructor and is only read after
 * that.
 */
using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Api.Context
{
    public class ShinyChallengeContext : IShinyChallengeContext
    {
        public ShinyChallengeContext(
            IViewContext viewContext,
            int regularAlbumId,
            int shinyAlbumId,
            int newCardsAmount,
            ShinyChallengeNavigationState navigationState,
            bool isRegularRegularAlbumArchived)
        {
            // Arguments are stored as given, with no null or range checks.
            ViewContext = viewContext;
            RegularAlbumId = regularAlbumId;
            ShinyAlbumId = shinyAlbumId;
            NewCardsAmount = newCardsAmount;
            NavigationState = navigationState;
            IsRegularRegularAlbumArchived = isRegularRegularAlbumArchived;
        }

        public IViewContext ViewContext { get; }

        public int RegularAlbumId { get; }

        public int ShinyAlbumId { get; }

        public int NewCardsAmount { get; }

        public ShinyChallengeNavigationState NavigationState { get; }

        public bool IsRegularRegularAlbumArchived { get; }
    }
}
