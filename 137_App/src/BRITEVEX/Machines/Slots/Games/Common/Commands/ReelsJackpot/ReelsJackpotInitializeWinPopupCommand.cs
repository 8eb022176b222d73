// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot.ReelsJackpotInitializeWinPopupCommand is used here but not held by this program.
// Creates a reels-jackpot win popup from its scene path, with the won amount and the formatter it shows it with, and starts it.
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot
{
    public class ReelsJackpotInitializeWinPopupCommand<T> : ICommandWithResult<T> where T : ReelsJackpotWinPopupBase
    {
        private readonly string _path;
        private readonly MachinesUIFactory _machineUiFactory;
        private readonly double _totalWin;
        private readonly IValueFormatter _formatter;

        public ReelsJackpotInitializeWinPopupCommand(string path, MachinesUIFactory machineUiFactory, double totalWin, IValueFormatter formatter)
        {
            _path = path;
            _machineUiFactory = machineUiFactory;
            _totalWin = totalWin;
            _formatter = formatter;
        }

        public T Result { get; private set; }

        public void Execute()
        {
            Result = _machineUiFactory.CreateAndInitialize<T>(_path);
            Result.WithDigitFormatter(_formatter).WithTotalWin(_totalWin).StartAnimation();
        }
    }
}
