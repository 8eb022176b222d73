/*
 * Feeds the arena milestone trail with the step count, milestone states, parallax layout config
 * and scroll direction, the icon sprites, and the pass and payment flags. It also collects rewards
 * for prize configs and gives a coin value for a single prize.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.View.ParallaxLayout.Data;
using BRITEVEX.XHunt.Common.Model;
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    public interface IXHuntArenaMilestonesInteractor
    {
        int ChaseSteps { get; }
        IEnumerable<XHuntChaseMilestoneState> ChaseMilestones { get; }
        ParallaxLayoutConfig LayoutConfig { get; }

        /// <summary>
        /// Icons come in Off/On pairs for milestones and points and a Free/Paid pair for milestone
        /// backgrounds.
        /// </summary>
        SpriteFrameSheet MilestoneOffIcon { get; }
        SpriteFrameSheet MilestoneOnIcon { get; }
        SpriteFrameSheet MilestoneBgFreeIcon { get; }
        SpriteFrameSheet MilestoneBgPaidIcon { get; }
        SpriteFrameSheet PointOffIcon { get; }
        SpriteFrameSheet PointOnIcon { get; }
        ParallaxScrollDirection ScrollDirection { get; }

        /// <summary>
        /// Takes several prizes at once and answers with a bool array, so a caller can claim a
        /// batch in one asynchronous call.
        /// </summary>
        Task<bool[]> CollectRewards(XHuntChaseMilestonePrizeConfig[] prizes);
        double GetCoinsReward(XHuntChaseMilestonePrizeConfig prize);
        bool HasPass { get; }
        bool ShowPaymentScreen { get; }
    }
}
