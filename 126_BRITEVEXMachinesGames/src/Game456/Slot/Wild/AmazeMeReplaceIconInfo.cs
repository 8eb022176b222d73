/*
 * Adds a flag to a replacement entry that tells whether its position lies in a winning line; the
 * source entry itself is passed to the base constructor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;

namespace BRITEVEX.Machines.Games.Game456.Slot.Wild
{
    public class AmazeMeReplaceIconInfo : ReplaceIconInfo
    {
        public readonly bool InCombination;

        public AmazeMeReplaceIconInfo(ReplaceIconInfo iconInfo, bool inCombination) 
            : base(iconInfo.FromIcon, iconInfo.ToIcon, iconInfo)
        {
            InCombination = inCombination;
        }
    }
}
