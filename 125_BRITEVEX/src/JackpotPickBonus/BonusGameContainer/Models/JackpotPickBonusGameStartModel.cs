/*
 * State for the intro animation: the items already picked, which get restored on screen, the picks
 * left, and per-item activity flags passed on to the base model.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.Models
{
    public class JackpotPickBonusGameStartModel : BonusGameStartModel
    {
        public IReadOnlyList<JackpotPickBonusItemData> SelectedItems;
        public int PicksLeftCount;
        
        public JackpotPickBonusGameStartModel(MiniGameStartState state, IReadOnlyList<JackpotPickBonusItemData> selectedItems, bool[] allItemsActivityStates, int picksLeftCount) : base(state, allItemsActivityStates)
        {
            SelectedItems = selectedItems;
            PicksLeftCount = picksLeftCount;
        }
    }
}
