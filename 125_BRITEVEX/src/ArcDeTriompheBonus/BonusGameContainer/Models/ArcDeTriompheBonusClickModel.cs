/*
 * Holds the result of one pick for the game view: state, picks left, the combination items, picked
 * items, set counters and the win data. Values are set once in the constructor; SelectedItems and
 * SetsProgress are the builder's own lists, so they keep changing as later picks are built.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models
{
    public class ArcDeTriompheBonusClickModel : MiniGameClickModel
    {
        /// <summary>
        /// Filled only when the game is over, with the remaining entries not marked selected.
        /// </summary>
        public readonly List<ArcDeTriompheBonusItem> DimmedItems;
        private readonly BonusLaunchModes _launchMode;

        public ArcDeTriompheBonusClickModel(MiniGameClickState state,
            double averageBet,
            int picksLeft,
            ArcDeTriompheBonusItem[] combinationsItems,
            List<ArcDeTriompheBonusItem> selectedItems,
            List<int> setsProgress,
            List<ArcDeTriompheBonusItem> dimmedItems,
            int userChoice,
            int winSetId,
            int stepId,
            BonusGameWinDataDto winData,
            bool isTicketGame,
            BonusLaunchModes launchMode) : base(state)
        {
            WinData = winData;
            AverageBet = averageBet;
            PicksLeft = picksLeft;
            CombinationsItems = combinationsItems;
            SelectedItems = selectedItems;
            SetsProgress = setsProgress;
            DimmedItems = dimmedItems;
            UserChoice = userChoice;
            WinSetId = winSetId;
            StepId = stepId;
            IsTicketGame = isTicketGame;
            _launchMode = launchMode;
        }

        public readonly double AverageBet;
        public readonly int PicksLeft;
        public readonly ArcDeTriompheBonusItem[] CombinationsItems;
        public readonly List<ArcDeTriompheBonusItem> SelectedItems;
        public readonly List<int> SetsProgress;

        /// <summary>
        /// UserChoice is the picked item's id, WinSetId its set and StepId that set's count after
        /// the pick.
        /// </summary>
        public readonly int UserChoice;
        public readonly int WinSetId;
        public readonly int StepId;

        public bool IsTicketGame { get; }
        public BonusGameWinDataDto WinData { get; }
        /// <summary>
        /// True for any launch mode other than fromSlot.
        /// </summary>
        public bool IsNonSlotLaunch => _launchMode != BonusLaunchModes.fromSlot;
    }
}
