// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Base.SimpleFloatingPopupInitializeWithTextCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public partial class SimpleFloatingPopupInitializeWithTextCommand<T>
    {
        public SimpleFloatingPopupInitializeWithTextCommand() { }
        public SimpleFloatingPopupInitializeWithTextCommand(string grandJackpotPopupPath, global::BRITEVEX.Machines.Resources.MachinesUIFactory machineUiFactory, double prizePool, dynamic eventInfo) { }
    }
}
