/*
 * A card indication view: its scene node and a setter for indication data.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public interface ICardIndicationView
    {
        AbstractNode Node { get; }
        void SetData(CardIndicationViewData viewData);
    }
}
