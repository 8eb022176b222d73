/*
 * Holds the opening state of the pick game: whether it is fresh or resumed, the average bet, picks
 * left, combination items, items already picked and set counters.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models
{
    public class ArcDeTriompheBonusStartModel : MiniGameStartModel
    {
        public readonly double AverageBet;
        public readonly int PicksLeft;
        public ArcDeTriompheBonusItem[] CombinationsItems;
        /// <summary>
        /// SelectedItems and SetsProgress are the builder's lists themselves, so later clicks also
        /// change what this model shows.
        /// </summary>
        public List<ArcDeTriompheBonusItem> SelectedItems;
        public List<int> SetsProgress;
        /// <summary>
        /// True for any launch mode other than fromSlot.
        /// </summary>
        public bool IsNonSlotLaunch;

        public ArcDeTriompheBonusStartModel(MiniGameStartState state,
            double averageBet,
            int picksLeft,
            ArcDeTriompheBonusItem[] combinationsItems,
            List<ArcDeTriompheBonusItem> selectedItems,
            List<int> setsProgress,
            bool isNonSlotLaunch
        ) : base(state)
        {
            AverageBet = averageBet;
            PicksLeft = picksLeft;
            CombinationsItems = combinationsItems;
            SelectedItems = selectedItems;
            SetsProgress = setsProgress;
            IsNonSlotLaunch = isNonSlotLaunch;
        }
    }
}
