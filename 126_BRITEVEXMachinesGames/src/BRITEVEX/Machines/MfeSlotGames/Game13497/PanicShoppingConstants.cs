/*
 * Defines the icon groups used to order icons when rendering game 13497. It reuses the
 * scatter-and-wild, high and low icon id sets from ChasingFirefliesConstants, with the same
 * comparer for all three groups.
 */
using BRITEVEX.Machines.Games.Game488;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.MfeSlotGames.Game13497
{
    public class PanicShoppingConstants
    {
        public static readonly GroupsIconComparerInfo[] IconComparerInfos =
        {
            new GroupsIconComparerInfo(ChasingFirefliesConstants.ScatterAndWildIconsIds, SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(ChasingFirefliesConstants.HighIconsIds, SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(ChasingFirefliesConstants.LowIconsIds, SimpleIconComparer.CompareIconsInvertYandX)
        };
    }
}
