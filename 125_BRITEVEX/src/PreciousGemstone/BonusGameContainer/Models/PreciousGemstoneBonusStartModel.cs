/*
 * Start-of-game snapshot for the mini-game framework: the average bet, the pickable items, the
 * stairs built from the preview response, and TotalAmount, which the data builder fills with the
 * sum of the completed combination multipliers.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using SF.Common.Dto;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class PreciousGemstoneBonusStartModel : MiniGameStartModel
    {
        public readonly PreciousGemstoneBonusData Data;
        public readonly double AverageBet;
        public readonly List<PreciousGemstoneBonusFeatureItem> FeatureItems;
        public readonly bool IsMfe;
        public readonly long TotalAmount;
        public readonly double InitialMultiplier;

        public PreciousGemstoneBonusStartModel(MiniGameStartState state, double averageBet,
            List<PreciousGemstoneBonusFeatureItem> featureItems,
            BonusLaunchModes launchMode, long totalAmount, BonusGameApiPreviewDto response) : base(state)
        {
            AverageBet = averageBet;
            FeatureItems = featureItems;
            // Only the FindMissing launch mode marks the game as MFE.
            IsMfe = launchMode == BonusLaunchModes.FindMissing;
            TotalAmount = totalAmount;
            Data = new PreciousGemstoneBonusData(response.items, response.combinations);
            // InitialMultiplier is 0 whatever the response holds.
            InitialMultiplier = 0;
        }
    }
}
