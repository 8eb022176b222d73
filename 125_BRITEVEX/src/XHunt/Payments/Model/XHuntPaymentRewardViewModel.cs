/*
 * Immutable data for one entry in the rewards scroll: its milestone number, its icon data and two
 * background sprites. The constructor takes the prize background before the milestone background,
 * the reverse of the field order, so callers must pass them in that order.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.Arena.View.Data;

namespace BRITEVEX.XHunt.Payments.Model
{
    public class XHuntPaymentRewardViewModel
    {
        public readonly SpriteFrameSheet MilestoneBackground;
        public readonly SpriteFrameSheet PrizeBackground;
        public readonly int MilestoneNumber;
        public readonly TrailMilestoneIconViewData Data;

        public XHuntPaymentRewardViewModel(int milestoneNumber, TrailMilestoneIconViewData data, 
            SpriteFrameSheet prizeBackground, SpriteFrameSheet milestoneBackground)
        {
            MilestoneBackground = milestoneBackground;
            PrizeBackground = prizeBackground;
            MilestoneNumber = milestoneNumber;
            Data = data;
        }
    }
}
