/*
 * View data for a small dot step on the trail, adding whether the dot shows its first-step marker.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.View.Data
{
    public class TrailDotStepViewData : TrailMilestoneStepViewData
    {
        public bool ShowFirstStep { get; }

        public TrailDotStepViewData(int milestoneNumber, bool isPassed, SpriteFrameSheet? bgIcon, bool showFirstStep) : base(milestoneNumber, isPassed, bgIcon)
        {
            ShowFirstStep = showFirstStep;
        }
    }
}
