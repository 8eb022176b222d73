/*
 * Holds the start state together with the items listed in the preview, and both builders rely on
 * their array order.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Model
{
    public class TimeCashFreeSpinsPickerStartModel : MiniGameStartModel
    {
        /// <summary>
        /// The field is readonly but the array elements are not. The data builder reads this array
        /// to find the items to dim.
        /// </summary>
        public readonly TimeCashFreeSpinsPickerItemInfo[]
            TimeCashFreeSpinsPickerItems;
        
        public TimeCashFreeSpinsPickerStartModel(MiniGameStartState state,TimeCashFreeSpinsPickerItemInfo[] timeCashFreeSpinsPickerItems)
            : base(state)
        {
            TimeCashFreeSpinsPickerItems = timeCashFreeSpinsPickerItems;
        }
    }
}
