/*
 * Arena milestone trail view: it raises collect and lock clicks with prize configs, takes trail
 * data, hands out milestone and step views by number, and exposes viewport size and scroll state.
 */
using System;
using Monosyne;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntArenaMilestonesView
    {
        /// <summary>
        /// Collect passes an array of prizes while lock passes a single prize, so one collect click
        /// can cover several prizes.
        /// </summary>
        event Action<XHuntChaseMilestonePrizeConfig[]> MilestoneCollectClicked;
        event Action<XHuntChaseMilestonePrizeConfig> MilestoneLockClicked;

        void SetMilestones(TrailViewData data);
        IXHuntMilestoneItemViewContainer GetMilestoneViewProvider(int milestoneNumber);
        IXHuntMilestoneStepView GetStepView(int stepNumber);

        Size ViewportSize { get; }

        // Scroll
        float ScrollProgress { get; set; }
        void MoveTo(Vector2D offset);
        Vector2D ContentOffset { get; }
        bool IsHorizontal { get; }
        // trail move from right to left
        bool IsInvertScroll { get; }
    }
}
