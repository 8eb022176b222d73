// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot.ReelsJackpotInitializeWinPopupCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot
{
    public partial class ReelsJackpotInitializeWinPopupCommand<T> : global::BRITEVEX.Machines.Slots.Games.Common.Commands.Base.ICommandWithResult<global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot.ReelsJackpotWinPopupBase>
    {
        public ReelsJackpotInitializeWinPopupCommand() { }
        public ReelsJackpotInitializeWinPopupCommand(string showedObject, global::BRITEVEX.Machines.Resources.MachinesUIFactory machineUiFactory, dynamic value, dynamic arg3) { }
    }
}
