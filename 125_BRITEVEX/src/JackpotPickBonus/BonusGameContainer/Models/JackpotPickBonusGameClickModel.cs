/*
 * Result of one pick, passed to the action builder. It carries every item with its state, whether
 * this was the last pick, the picks left, and the win data the prize is built from.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.Models
{
    public class JackpotPickBonusGameClickModel : MiniGameClickModel
    {
        public IReadOnlyList<JackpotPickBonusItemData> AllItems;
        public readonly BonusGameWinDataDto WinData;
        public bool IsLastPick;
        public int PicksLeftCount;
        
        public JackpotPickBonusGameClickModel(MiniGameClickState state, IReadOnlyList<JackpotPickBonusItemData> allItems, bool isLastPick, int picksLeftCount, BonusGameWinDataDto winData) : base(state)
        {
            AllItems = allItems;
            IsLastPick = isLastPick;
            PicksLeftCount = picksLeftCount;
            WinData = winData;
        }
    }
}
