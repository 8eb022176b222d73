/*
 * Gems customizer with only a widget icon state, "gems"; the road item and new-feature states
 * throw NotImplementedException when read, so only CustomizeWidgetIcon works with it.
 */
using System;

namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapGemsCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "gems";
        protected override string RoadItemIconStateName => throw new NotImplementedException("Gems state for road milestone is not implemented.");
        protected override string NewFeatureContentStateName => throw new NotImplementedException("Gems state for new feature popup is not implemented.");
    }
}
