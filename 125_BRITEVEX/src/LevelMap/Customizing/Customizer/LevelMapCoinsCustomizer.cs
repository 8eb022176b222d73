/*
 * Coins customizer with only a widget icon state, "coins"; reading the road item or new-feature
 * state throws NotImplementedException, so only CustomizeWidgetIcon works with it.
 */
using System;

namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapCoinsCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "coins";
        protected override string RoadItemIconStateName => throw new NotImplementedException("Coins state for road milestone is not implemented.");
        protected override string NewFeatureContentStateName => throw new NotImplementedException("Coins state for new feature popup is not implemented.");
    }
}
