/*
 * Start result holding one ItemFreeSpinsData per wedge, which the intro animation reads to fill
 * the wedge labels.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Model
{
    public class WildQueenPickerStartModel : MiniGameStartModel
    {
        public readonly ItemFreeSpinsData[] ItemData;

        public WildQueenPickerStartModel(MiniGameStartState state, ItemFreeSpinsData[] itemData) : base(state)
        {
            ItemData = itemData;
        }
    }
}
