/*
 * Surprise gift customizer that uses "surpriseGift" for the widget and road item icons;
 * CustomizeNewFeatureContent throws NotImplementedException when it reads its state.
 */
using System;

namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapSurpriseGiftCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "surpriseGift";
        protected override string RoadItemIconStateName { get; } = "surpriseGift";

        protected override string NewFeatureContentStateName =>
            throw new NotImplementedException("Surprise gift state for new feature popup is not implemented.");
    }
}
