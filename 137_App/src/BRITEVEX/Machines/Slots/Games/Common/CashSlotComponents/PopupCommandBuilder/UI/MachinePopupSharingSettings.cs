// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI.MachinePopupSharingSettings is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI
{
    public partial class MachinePopupSharingSettings
    {
        public static dynamic MachinePopupSharingEnabled { get; set; }
    }
}
