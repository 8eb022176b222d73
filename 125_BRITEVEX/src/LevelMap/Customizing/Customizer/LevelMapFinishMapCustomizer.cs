/*
 * Finish Map customizer that uses "finalReward" for the widget and road item icons;
 * CustomizeNewFeatureContent throws NotImplementedException when it reads its state.
 */
using System;

namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapFinishMapCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "finalReward";
        protected override string RoadItemIconStateName { get; } = "finalReward";
        protected override string NewFeatureContentStateName => throw new NotImplementedException("Finish Map state for new feature popup is not implemented.");
    }
}
