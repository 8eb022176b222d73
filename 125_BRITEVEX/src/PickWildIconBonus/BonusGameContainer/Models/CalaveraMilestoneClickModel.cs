/*
 * Carries the outcome of one pick to BuildClickResponseAnimation: the picked item and its icon,
 * how many picks came before it, the picks left to show, and, for a BonusGameFinished state, the
 * items to dim and the dictionary dispatched as "BonusGameInfo".
 */
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer.Models
{
    public class CalaveraMilestoneClickModel : MiniGameClickModel
    {
        public PlayItem ChouseItem;
        /// <summary>
        /// Chooses the "item_top_N" and "top_sound_N" elements; the mapping lists those names for 0
        /// to 2.
        /// </summary>
        public int ItemPlayedCount;
        public int PicksLeft;
        public List<PlayItem> WinItems;
        public List<PlayItem> DimmedItems;
        public Dictionary<int, int> ReplaceIconsInfo;

        public CalaveraMilestoneClickModel(PlayItem chouseItem, int itemPlayedCount, int picksLeft, 
            List<PlayItem> winItems, List<PlayItem> dimmedItems, Dictionary<int, int> replaceIconsInfo, MiniGameClickState state) : base(state)
        {
            ChouseItem = chouseItem;
            ItemPlayedCount = itemPlayedCount;
            PicksLeft = picksLeft;
            WinItems = winItems;
            DimmedItems = dimmedItems;
            ReplaceIconsInfo = replaceIconsInfo;
        }
    }
}
