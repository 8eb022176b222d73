using System.Collections.Generic;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.WildCard
{
    /// <summary>The request to show the wild card popup: where, how, and for which games.</summary>
    public interface IShowWildCardContext
    {
        IViewContext ViewContext { get; }

        WildCardPlayMode Mode { get; }

        IReadOnlyList<string> GameIds { get; }
    }
}
