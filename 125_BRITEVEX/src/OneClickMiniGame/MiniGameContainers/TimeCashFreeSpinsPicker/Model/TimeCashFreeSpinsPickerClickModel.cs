/*
 * Carries a click result, namely the winning item and the items to dim, together with the base
 * click state. TimeCashFreeSpinsPickerItemInfo is the immutable description of one wedge, and both
 * models use it.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Model
{
    public class TimeCashFreeSpinsPickerClickModel : MiniGameClickModel
    {
        public TimeCashFreeSpinsPickerItemInfo[] DimmedItems { get; }
        public TimeCashFreeSpinsPickerItemInfo WinItem { get; }

        public TimeCashFreeSpinsPickerClickModel(MiniGameClickState state,
            TimeCashFreeSpinsPickerItemInfo winItem, TimeCashFreeSpinsPickerItemInfo[] dimmedItems) : base(state)
        {
            DimmedItems = dimmedItems;
            WinItem = winItem;
        }
    }

    public class TimeCashFreeSpinsPickerItemInfo
    {
        public int Amount { get; }
        public int Mode { get; }
        public int WedgeId { get; }

        /// <summary>
        /// The constructor takes the wedge id first, then amount, then mode, which is not the order
        /// of the property declarations.
        /// </summary>
        public TimeCashFreeSpinsPickerItemInfo(int wedgeId, int amount, int mode)
        {
            WedgeId = wedgeId;
            Amount = amount;
            Mode = mode;
        }
    }
}
