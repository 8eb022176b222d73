/*
 * Describes a whole trail: its ordered list of milestone and dot steps, plus the parallax layout
 * config and scroll direction used to place them.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using SF.Common.View.ParallaxLayout.Data;

namespace BRITEVEX.XHunt.Arena.View.Data
{
    public class TrailViewData
    {
        public TrailViewData(IReadOnlyList<TrailMilestoneStepViewData> steps, ParallaxLayoutConfig layoutConfig, ParallaxScrollDirection scrollDir)
        {
            Steps = steps;
            LayoutConfig = layoutConfig;
            ScrollDirection = scrollDir;
        }
        
        public IReadOnlyList<TrailMilestoneStepViewData> Steps { get; }
        
        public ParallaxLayoutConfig LayoutConfig { get; }

        public ParallaxScrollDirection ScrollDirection { get;}
    }
}
