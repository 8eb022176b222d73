/*
 * Holds this game's icon grouping table: icons 0, 1, 2, 13 and 15 form one group compared with
 * CompareIconsYandX.
 */
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Games.Game519
{
    public static class BloomingBeautiesConstants
    {
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = {
            new GroupsIconComparerInfo(new[] {0, 1, 2, 13, 15}, SimpleIconComparer.CompareIconsYandX),
        };
    }
}
