/*
 * Immutable wheel that stores its winning wedge as a backend index and exposes it as the view
 * index of the matching wedge.
 */
using System.Linq;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal class WheelModel
    {
        public const int NoWinningWedge = -1;

        public readonly int Id;
        public readonly int Index;
        public readonly WheelTypeEnum WheelType;
        public readonly PriceModel Price;
        public readonly WedgeModel[] Wedges;
        private readonly int _winningWedge;

        public WheelModel(int id, WheelTypeEnum wheelType, PriceModel price, WedgeModel[] wedges, int winningWedge, int index)
        {
            Id = id;
            WheelType = wheelType;
            Price = price;
            Wedges = wedges;
            _winningWedge = winningWedge;
            Index = index;
        }

        /// <summary>
        /// Finds the first wedge whose BackendIndex equals the stored value and returns its
        /// ViewIndex. With no match, for example 7 when the backend indexes run from 0 to 5, it
        /// returns NoWinningWedge, which is -1. A null Wedges array throws.
        /// </summary>
        public int WinningWedgeIndex => Wedges.FirstOrDefault(c=> _winningWedge == c.BackendIndex)?.ViewIndex??NoWinningWedge;
    }
}
