/*
 * Carries the dice bonus state after a click. All data is set once in the constructor into
 * readonly fields. The lists remain the caller's instances, so their contents can still change.
 * The launch mode itself is not kept; only IsMfe, which is true for the GameManiaBonus mode, is
 * stored.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.LondonBonus.BonusGameContainer.Models
{
    public class LondonBonusClickModel : MiniGameClickModel
    {
        public readonly double AverageBet;
        public readonly List<LondonBonusFeatureItem> FeatureItems;
        public readonly BonusGameWinDataDto WinData;
        public readonly LondonBonusFeatureItem SelectedItem;
        public readonly List<LondonBonusFeatureItem> DimmedItems;
        public readonly double TotalMultiplier;
        public readonly bool IsMfe;
        /// <summary>
        /// The input processor uses RoundId, Attempts and FeatureItems from this model instead of
        /// the start model's values whenever a click model is present.
        /// </summary>
        public readonly int RoundId;
        public readonly int Attempts;
        public readonly bool IsWinItem;
        public readonly bool IsTicketGame;

        public LondonBonusClickModel(
            MiniGameClickState state,
            double averageBet,
            List<LondonBonusFeatureItem> featureItems,
            BonusGameWinDataDto winData,
            LondonBonusFeatureItem selectedItem,
            List<LondonBonusFeatureItem> dimmedItems,
            double totalMultiplier,
            BonusLaunchModes launchMode,
            int roundId,
            int attempts,
            bool isWinItem,
            bool isTicketGame) : base(state)
        {
            AverageBet = averageBet;
            FeatureItems = featureItems;
            WinData = winData;
            SelectedItem = selectedItem;
            DimmedItems = dimmedItems;
            TotalMultiplier = totalMultiplier;
            IsMfe = launchMode == BonusLaunchModes.GameManiaBonus;
            RoundId = roundId;
            Attempts = attempts;
            IsWinItem = isWinItem;
            IsTicketGame = isTicketGame;
        }
    }
}
