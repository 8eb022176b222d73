// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopupInitializeCommand
// is used here but not held by this program: the command that makes a simple popup from its scene path and starts it with
// the popup event's info, as the popup component's default initialize command does (without the sharing settings).
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public class SimpleFloatingPopupInitializeCommand<T> : ICommandWithResult<T> where T : SF.Common.UI.PopupV3<Monosyne.Unit>, IStartable
    {
        private readonly string _path;
        private readonly MachinesUIFactory _machineUiFactory;
        private readonly IShowPopupEventInfo _showPopupEventInfo;

        public SimpleFloatingPopupInitializeCommand(string path, MachinesUIFactory machineUiFactory, IShowPopupEventInfo showPopupEventInfo)
        {
            _path = path;
            _machineUiFactory = machineUiFactory;
            _showPopupEventInfo = showPopupEventInfo;
        }

        public T Result { get; private set; }

        public void Execute()
        {
            Result = _machineUiFactory.CreateAndInitialize<T>(_path);
            Result.StartAnimation(_showPopupEventInfo);
        }
    }
}
