/*
 * Data holders for a free spins picker mini-game. The start model carries an array of
 * FreeSpinsItemData, each holding string arrays of amounts, multipliers and modes. The click model
 * reports the chosen wedge, its spin count and the mode data.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.Common.Model
{
    public class FreeSpinsItemData
    {
        public string[] FsAmounts;
        
        public string[] FsMultipliers;
        
        public string[] FsModes;
    }
    
    public class FreeSpinsItemDataStartModel : MiniGameStartModel
    {
        public readonly FreeSpinsItemData[] Data;

        public FreeSpinsItemDataStartModel(MiniGameStartState state, FreeSpinsItemData[] data) : base(state)
        {
            Data = data;
        }
    }
    
    public class FreeSpinsPickerClickModel : MiniGameClickModel
    {
        public readonly int WedgeId;

        public readonly int FreeSpinsCount;
        
        public readonly Dictionary<string, object> SelectFreeSpinsModeData;

        /// <summary>
        /// Stores the given values as they are; the dictionary reference is kept, not copied.
        /// </summary>
        public FreeSpinsPickerClickModel(MiniGameClickState state, int wedgeId, int freeSpinsCount, Dictionary<string, object> selectFreeSpinsModeData) : base(state)
        {
            WedgeId = wedgeId;
            FreeSpinsCount = freeSpinsCount;
            SelectFreeSpinsModeData = selectFreeSpinsModeData;
        }
    }
}
