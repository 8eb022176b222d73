/*
 * Exposes one wild card item's view data and lets callers select or deselect it.
 */
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
    public interface IWildCardItemView
    {
        WildCardItemViewData Data { get; }

        void Select();
        void Deselect();
    }
}
