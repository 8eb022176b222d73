/*
 * Holds game 351's icon-comparer setup: a single group with icon 1, compared by
 * SimpleIconComparer.CompareIconsY for rendering order.
 */
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Slots.Games.Game351
{
    public class GoddessesOfTroyConstants
    {
        public static readonly GroupsIconComparerInfo[] IconComparerInfos =
        {
            new GroupsIconComparerInfo(new[] { 1 }, SimpleIconComparer.CompareIconsY)
        };
    }
}
