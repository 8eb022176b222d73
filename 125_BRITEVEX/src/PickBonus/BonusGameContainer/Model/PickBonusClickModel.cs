/*
 * Carries the server's answer to one pick: whether the game continues or finishes, the revealed
 * items, the win data used at finish, and the fail types among those items.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;

namespace BRITEVEX.PickBonus.BonusGameContainer.Model
{
    public class PickBonusClickModel: MiniGameClickModel
    {
        public readonly List<PickBonusItemInfo> SelectedItems;
        public BonusGameWinDataDto WinData { get; }
        public readonly double TotalWinValue;
        public readonly List<string> Fails;
       
        public PickBonusClickModel(MiniGameClickState state, List<PickBonusItemInfo> selectedItems, BonusGameWinDataDto winData, List<string> fails) : base(state)
        {
            SelectedItems = selectedItems;
            WinData = winData;
            Fails = fails;
        }
    }
}
