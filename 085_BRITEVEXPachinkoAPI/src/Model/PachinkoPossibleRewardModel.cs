/*
 * Holds one possible pachinko reward as readonly fields: a coin total, a jackpot ball count, icon
 * nodes for mini jackpot rewards and tooltip texts for reward pins.
 */
using V3 = Monosyne.Scene.V3;
using Core.Utils;

namespace BRITEVEX.Pachinko.API.Model
{
    public class PachinkoPossibleRewardModel
    {
        public readonly double TotalCoinsCoinsReward;
        public readonly int JackpotBallsReward;
        public readonly V3.AbstractNode[] MiniJackpotRewardIcons;
        public readonly string[] RewardPinsTooltipTexts;

        public PachinkoPossibleRewardModel(double totalCoinsReward, int jackpotBallsReward, V3.AbstractNode[] miniJackpotRewardIcons, string[] rewardPinsTooltipTexts)
        {
            TotalCoinsCoinsReward = totalCoinsReward;
            JackpotBallsReward = jackpotBallsReward;
            MiniJackpotRewardIcons = miniJackpotRewardIcons;
            RewardPinsTooltipTexts = rewardPinsTooltipTexts;
        }

        /// <summary>
        /// A single shared instance with zero coins and zero balls, and both arrays taken from
        /// Array&lt;T&gt;.Empty.
        /// </summary>
        public static readonly PachinkoPossibleRewardModel Empty = new PachinkoPossibleRewardModel(0, 0, Array<V3.AbstractNode>.Empty, Array<string>.Empty);
    }
}
