/*
 * Prize data of one item. WinInfo keys are resolved by priority into a win type, and its values
 * become the win amount. ChainWinItems holds the related item list.
 */
using System.Collections.Generic;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.Models
{
    public class JackpotPickBonusItemCombinationInfo
    {
        public Dictionary<string, double> WinInfo;
        public IReadOnlyList<JackpotPickBonusItemData> ChainWinItems;
        
        public JackpotPickBonusItemCombinationInfo(Dictionary<string, double> winInfo, IReadOnlyList<JackpotPickBonusItemData> chainWinItems)
        {
            WinInfo = winInfo;
            ChainWinItems = chainWinItems;
        }
    }
}
