/*
 * Opening state read by the start and restore animations: RoundId selects "step_N" states and,
 * only for 2, shows the picks counter. The constructor takes roundId before wildCount, unlike the
 * field order.
 */
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer.Models
{
    public class CalaveraMilestoneStartModel : MiniGameStartModel
    {
        public int WildCollectedCount;
        public int RoundId;
        public int PicksLeft;
        public List<PlayItem> PickedItems;

        public CalaveraMilestoneStartModel(int roundId, int wildCount, List<PlayItem> pickedItems, int picksLeft, MiniGameStartState state) : base(state)
        {
            RoundId = roundId;
            WildCollectedCount = wildCount;
            PickedItems = pickedItems;
            PicksLeft = picksLeft;
        }
    }
}
