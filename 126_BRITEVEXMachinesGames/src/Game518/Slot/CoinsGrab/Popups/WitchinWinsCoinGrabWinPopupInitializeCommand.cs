/*
 * Creates and prepares the coin-grab win popup when executed. The factory loads the popup from the
 * given path, the total win is applied, and the popup's animation starts with the event info.
 */
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups
{
    public class WitchinWinsCoinGrabWinPopupInitializeCommand :
        ICommandWithResult<SimpleFloatingWithTextPopup>
    {
        private readonly string _path;
        private readonly double _totalWin;
        private readonly MachinesUIFactory _machineUiFactory;
        private readonly IShowPopupEventInfo _showPopupEventInfo;
        
        /// <summary>
        /// Stays null until Execute has run.
        /// </summary>
        public SimpleFloatingWithTextPopup Result { get; private set; }

        public WitchinWinsCoinGrabWinPopupInitializeCommand(
            string path,
            double totalWin,
            MachinesUIFactory machineUiFactory,
            IShowPopupEventInfo showPopupEventInfo)
        {
            _path = path;
            _totalWin = totalWin;
            _machineUiFactory = machineUiFactory;
            _showPopupEventInfo = showPopupEventInfo;
        }
        
        public void Execute()
        {
            var popup = _machineUiFactory.CreateAndInitialize<SimpleFloatingWithTextPopup>(_path);
            // Result holds whatever WithTotalWin returns, and the animation below is started on
            // that object.
            Result = popup.WithTotalWin(_totalWin);
            Result.StartAnimation(_showPopupEventInfo);
        }
    }
}
