/*
 * Exposes the container node that holds a card.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public interface ICardContainer
    {
        ContainerNode CardContainer { get; }
    }
}
