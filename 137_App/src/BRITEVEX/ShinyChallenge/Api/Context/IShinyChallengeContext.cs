using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Api.Context
{
    /// <summary>
    /// What the album hands the shiny challenge when it opens it: where to show it, which albums, how many new cards.
    /// </summary>
    public interface IShinyChallengeContext
    {
        IViewContext ViewContext { get; }

        int RegularAlbumId { get; }

        int ShinyAlbumId { get; }

        int NewCardsAmount { get; }

        ShinyChallengeNavigationState NavigationState { get; }

        bool IsRegularRegularAlbumArchived { get; }
    }
}
