// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Base.SimpleFloatingPopupInitializeWithTextCommand
// is used here but not held by this program: the command that makes a simple text popup from its scene path, gives it the win
// to show (the jackpot's prize pool) and starts it with the popup event's info.
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public class SimpleFloatingPopupInitializeWithTextCommand<T> : ICommandWithResult<T> where T : SimpleFloatingWithTextPopup
    {
        private readonly string _path;
        private readonly MachinesUIFactory _machineUiFactory;
        private readonly double _totalWin;
        private readonly IShowPopupEventInfo _showPopupEventInfo;

        public SimpleFloatingPopupInitializeWithTextCommand(string path, MachinesUIFactory machineUiFactory, double totalWin, IShowPopupEventInfo showPopupEventInfo)
        {
            _path = path;
            _machineUiFactory = machineUiFactory;
            _totalWin = totalWin;
            _showPopupEventInfo = showPopupEventInfo;
        }

        public T Result { get; private set; }

        public void Execute()
        {
            Result = _machineUiFactory.CreateAndInitialize<T>(_path);
            Result.WithTotalWin(_totalWin);
            Result.StartAnimation(_showPopupEventInfo);
        }
    }
}
