/*
 * Icon predicate that passes when the current spin response holds more icons with the checked
 * icon's id than a threshold fixed at construction.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot.Icons
{
    using System.Linq;
    using Networking.Model;
    using Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
    using Slots.Games.Common.Features.Dto.Icons;

    /// <inheritdoc />
    public class IsIconsCountEnoughPredicate : IIconPredicate
    {
        private readonly int _iconsCount;

        /// <inheritdoc />
        public IsIconsCountEnoughPredicate(int iconsCount)
        {
            this._iconsCount = iconsCount;
        }

        /// <inheritdoc />
        public bool Evaluate(ReelLinePositionIconInfo iconInfo, SpinResponseEx currentResponse)
        {
            int iconCount = currentResponse.Icons.Count(item => item.IconId == iconInfo.IconId);
            // The test is strictly greater: with a threshold of 2, three matching icons pass and
            // two fail.
            return iconCount > this._iconsCount;
        }
    }
}
