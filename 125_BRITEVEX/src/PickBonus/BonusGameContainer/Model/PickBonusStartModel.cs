/*
 * Start or restore data for the pick bonus: per-item activity flags handed to the base model, the
 * already revealed items, their summed win, the fail types among them, and the bonus type passed
 * on to the welcome popup.
 */
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;

namespace BRITEVEX.PickBonus.BonusGameContainer.Model
{
    public class PickBonusStartModel : BonusGameStartModel
    {
        public readonly List<PickBonusItemInfo> SelectedItems;
        public readonly double TotalWinValue;
        public readonly List<string> Fails;
        public readonly string Type;


        public PickBonusStartModel(MiniGameStartState state, bool[] allItemsActivityStates, List<PickBonusItemInfo> selectedItems, double totalWinValue, List<string> fails, string type) : base(state, allItemsActivityStates)
        {
            SelectedItems = selectedItems;
            TotalWinValue = totalWinValue;
            Fails = fails;
            Type = type;
        }
    }
}
