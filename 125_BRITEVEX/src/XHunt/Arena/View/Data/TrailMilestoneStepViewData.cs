/*
 * Base view data shared by trail milestones and dot steps: position number, passed flag and an
 * optional background sprite.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Arena.View.Data
{
    public abstract class TrailMilestoneStepViewData
    {
        protected TrailMilestoneStepViewData(int milestoneNumber, bool isPassed, SpriteFrameSheet? bgIcon)
        {
            IsPassed = isPassed;
            BgIcon = bgIcon;
            MilestoneNumber = milestoneNumber;
        }

        /// <summary>
        /// The number passed in by whoever builds the step, kept unchanged.
        /// </summary>
        public int MilestoneNumber { get; }
        
        public bool IsPassed { get; }
        
        public SpriteFrameSheet? BgIcon { get; }
    }
}
