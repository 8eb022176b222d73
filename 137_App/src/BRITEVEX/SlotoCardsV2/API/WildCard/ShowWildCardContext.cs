using System.Collections.Generic;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.WildCard
{
    /// <summary>The request to show the wild card popup ("BRITEVEX.SlotoCardsV2"/"ShowWildCard"): where, how, and for
    /// which games.</summary>
    public class ShowWildCardContext : IShowWildCardContext
    {
        public ShowWildCardContext(IViewContext viewContext, WildCardPlayMode mode, IEnumerable<string> gameIds)
        {
            ViewContext = viewContext;
            Mode = mode;
            GameIds = new List<string>(gameIds);
        }

        public IViewContext ViewContext { get; }

        public WildCardPlayMode Mode { get; }

        public IReadOnlyList<string> GameIds { get; }
    }
}
