// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopupInitializeCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class SimpleFloatingPopupInitializeCommand<T>
    {
        public SimpleFloatingPopupInitializeCommand() { }
        public SimpleFloatingPopupInitializeCommand(string arg0, global::BRITEVEX.Machines.Resources.MachinesUIFactory machineUiFactory, global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo showPopupEventInfo) { }
    }
}
