/*
 * Click result handed to the mini-game framework after a pick. It carries the stairs rebuilt from
 * the play response, the per-set rewards, the picked item and its win, and the item lists the
 * input processor uses to decide which widgets stay pickable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using SF.Common.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class PreciousGemstoneBonusClickModel : MiniGameClickModel
    {
        public readonly PreciousGemstoneBonusData Data;
        public readonly double AverageBet;
        public readonly double[] CurrentRewards;
        public readonly int[] AvailableFeatures;
        public readonly List<PreciousGemstoneBonusFeatureItem> FeatureItems;
        public readonly PreciousGemstoneBonusFeatureItem SelectedItem;
        public readonly BonusGameWinDataDto WinData;
        public readonly bool IsMfe;
        public readonly bool GameOver;
        public readonly double WonMultiplier;
        public readonly double TotalWin;
        public readonly IReadOnlyList<PreciousGemstoneBonusFeatureItem> AllItems;


        public PreciousGemstoneBonusClickModel(BonusGameApiPlayDto response,
            MiniGameClickState state, double averageBet, double[] currentRewards,
            List<PreciousGemstoneBonusFeatureItem> featureItems, PreciousGemstoneBonusFeatureItem selectedItem,
            BonusGameWinDataDto winData, int[] availableFeatures, bool isMfe,
            IReadOnlyList<PreciousGemstoneBonusFeatureItem> allItems) : base(state)
        {
            Data = new PreciousGemstoneBonusData(response.selectedItems, response.combinations);
            AverageBet = averageBet;
            // The picked item's FeatureId indexes the per-set rewards. For example, with five
            // rewards and FeatureId 2 the multiplier is rewards[2]; with FeatureId 7 it falls back
            // to 0.
            WonMultiplier = currentRewards.Count() > selectedItem.FeatureId ? currentRewards[selectedItem.FeatureId] : 0;
            // For example, an average bet of 2.5 and a multiplier of 4 give a total win of 10.
            TotalWin = AverageBet * WonMultiplier;
            CurrentRewards = currentRewards;
            FeatureItems = featureItems;
            SelectedItem = selectedItem;
            WinData = winData;
            AvailableFeatures = availableFeatures;
            IsMfe = isMfe;
            GameOver = response.gameOver;
            AllItems = allItems;
        }
    }
}
