/*
 * A card view: its scene node, a data setter and a visibility toggle.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public interface ICardView
    {
        AbstractNode Node { get; }
        void SetData(CardViewData viewData);
        void SetActive(bool active);
    }
}
