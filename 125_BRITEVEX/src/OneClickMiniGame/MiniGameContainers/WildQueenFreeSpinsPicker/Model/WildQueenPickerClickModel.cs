/*
 * Click result for the picker: the chosen wedge, its free-spin count, the multiplier text to
 * display, and a payload map that the action builder dispatches as the result-info event. The
 * constructor sets each readonly field once.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Model
{
    public class WildQueenPickerClickModel : MiniGameClickModel
    {
        public readonly int WedgeId;
        public readonly int FreeSpinsCount;
        public readonly string MultiplierTxt;
        public readonly Dictionary<string, object> SelectFreeSpinsModeData;

        public WildQueenPickerClickModel(MiniGameClickState state, int wedgeId, int freeSpinsCount, string multiplierTxt, 
            Dictionary<string, object> selectFreeSpinsModeData) : base(state)
        {
            WedgeId = wedgeId;
            FreeSpinsCount = freeSpinsCount;
            MultiplierTxt = multiplierTxt;
            SelectFreeSpinsModeData = selectFreeSpinsModeData;
        }
    }
}
