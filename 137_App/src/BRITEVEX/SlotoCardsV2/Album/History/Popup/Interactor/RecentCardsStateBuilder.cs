using System;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    /// <summary>
    /// The unseen cards state from the history service's answer (the unseen count, boxed; none gives 0).
    /// </summary>
    internal class RecentCardsStateBuilder : IRecentCardsStateBuilder
    {
        public RecentCardsState Build(object dto) => new RecentCardsState(dto == null ? 0 : Convert.ToInt32(dto));
    }
}
