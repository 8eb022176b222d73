/*
 * Game Mania customizer with only a widget icon state, "gameMania"; the road item and new-feature
 * states throw NotImplementedException when read, so only CustomizeWidgetIcon works with it.
 */
using System;

namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapGameManiaCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "gameMania";
        protected override string RoadItemIconStateName => throw new NotImplementedException("Game Mania state for road milestone still not implemented.");
        protected override string NewFeatureContentStateName => throw new NotImplementedException("Game Mania state for new feature popup is not implemented.");
    }
}
