/*
 * Carries the outcome of one wheel pick: the click state from the base model plus the average bet,
 * the running multiplier, picks left, the feature items, the chosen item id and the priced win,
 * built once per call of NotreDameBonusDataBuilder.BuildClickDto.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer.Models
{
    public class NotreDameBonusClickModel : MiniGameClickModel
    {
        private readonly BonusLaunchModes _launchMode;
        public bool IsNonSlotLaunch => _launchMode != BonusLaunchModes.SlotLaunch;
        public readonly double AverageBet;
        public readonly double TotalMultiplier;
        public readonly bool IsTicketGame;
        public int SpinsLeft;
        /// <summary>
        /// This is the same array instance the data builder caches, not a copy, so every click
        /// model of a session shares it.
        /// </summary>
        public NotreDameFeatureItem[] FeatureItems;
        public int SelectedItemId;
        public BonusGameWinDataDto WinData;
        public NotreDameBonusClickModel(MiniGameClickState state, double averageBet, int spinsLeft, double totalMultiplier,
            NotreDameFeatureItem[] featureItems, int selectedItemId, BonusGameWinDataDto winData,
            BonusLaunchModes launchMode, bool isTicketGame) : base(state)
        {
            AverageBet = averageBet;
            SpinsLeft = spinsLeft;
            TotalMultiplier = totalMultiplier;
            FeatureItems = featureItems;
            SelectedItemId = selectedItemId;
            WinData = winData;
            _launchMode = launchMode;
            IsTicketGame = isTicketGame;
        }
    }
}
