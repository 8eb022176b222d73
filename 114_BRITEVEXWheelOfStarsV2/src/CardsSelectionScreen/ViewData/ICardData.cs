/*
 * Fixed data of one card: id, original amount, superstar flag and price entries.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public interface ICardData
    {
        int Id { get; }
        int OriginalAmount { get; }
        bool IsSuperstar { get; }
        PriceModel[] Price { get; }
    }
}
