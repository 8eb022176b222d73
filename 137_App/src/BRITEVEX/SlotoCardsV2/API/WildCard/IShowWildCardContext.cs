// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.WildCard.IShowWildCardContext is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.WildCard
{
    public partial interface IShowWildCardContext
    {
        dynamic GameIds { get; set; }
        dynamic Mode { get; set; }
        global::SF.Common.UI.IViewContext ViewContext { get; set; }
    }
}
