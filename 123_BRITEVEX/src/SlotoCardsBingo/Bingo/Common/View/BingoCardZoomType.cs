/*
 * Top is 0 and so the default zoom, followed by Center and Bottom.
 */
using Monosyne;
using SF.Common.UI.ModelView;
using BRITEVEX.SlotoCardsV2.API.Card;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
    public enum BingoCardZoomType
    {
        Top,
        Center,
        Bottom,
    }
}
