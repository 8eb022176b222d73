/*
 * View data for a full trail milestone, with its state, a required-steps caption and per-prize
 * icon data.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Arena.View.Data
{
    public class TrailMilestoneViewData : TrailMilestoneStepViewData
    {
        public TrailMilestoneViewData(int milestoneNumber, XHuntChaseMilestoneState milestone, string stepsRequiredStr, 
            Dictionary<XHuntChaseMilestonePrizeConfig, TrailMilestoneIconViewDataContainer?>? iconsData, 
            SpriteFrameSheet? bgIcon, SpriteFrameSheet? milestoneFreeIcon, SpriteFrameSheet? milestonePaidIcon) : base(milestoneNumber, milestone.HasPassed, bgIcon)
        {
            Milestone = milestone;
            StepsRequiredStr = stepsRequiredStr;
            IconsData = iconsData;
            MilestoneFreeIcon = milestoneFreeIcon;
            MilestonePaidIcon = milestonePaidIcon;
        }

        public XHuntChaseMilestoneState Milestone { get; }
        
        public string StepsRequiredStr { get; }

        /// <summary>
        /// Keyed by prize config, as XHuntMilestoneItemViewFactory looks it up; both the map and
        /// its containers may be null.
        /// </summary>
        public Dictionary<XHuntChaseMilestonePrizeConfig,TrailMilestoneIconViewDataContainer?>? IconsData { get; }
        
        /// <summary>
        /// XHuntMilestoneItemViewFactory uses this background for free prizes and MilestonePaidIcon
        /// for prizes of type Paid.
        /// </summary>
        public SpriteFrameSheet? MilestoneFreeIcon { get; }
        
        public SpriteFrameSheet? MilestonePaidIcon { get; }
    }
}
