/*
 * An indicated card view: its scene node, data setter, visibility toggle and item size.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public interface IIndicatedCardView
    {
        AbstractNode Node { get; }
        void SetData(IndicatedCardViewData viewData);
        void SetActive(bool active);
        Size ItemSize { get; }
    }
}
