/*
 * Creates and configures the coin-grab win popup as a command, and defines the event info that
 * carries the win data. Execute creates the popup from the scene path through the UI factory. It
 * then chains Initialize, WithDigitFormatter, WithTotalWin, WithCloseEvent and StartAnimation, and
 * stores the popup in Result.
 */
using System;
using SF.Common.View;
using BRITEVEX.Machines.Games.Common.Popups;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.UI;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using ContentSystem.Scenes;
using EventBus;

namespace BRITEVEX.Machines.Games.Game520.Slot.Popup.CoinGrabWinPopup
{
    public class GrandSumoInitializeWinPopupCommand<T> : ICommandWithResult<T> where T : GrandSumoCoinGrabWinPopup
    {
        private readonly string _path;
        private readonly MachinesUIFactory _machineUiFactory;
        private readonly GrandSumoReelsJackpotShowPopupEventInfo _info;
        private readonly IValueFormatter _formatter;
        private readonly IEventBusPublisher _eventBusPublisher;
        private Tuple<string, string> _closeEvent;

        public GrandSumoInitializeWinPopupCommand(string path, 
            MachinesUIFactory machineUiFactory, 
            GrandSumoReelsJackpotShowPopupEventInfo info,  
            IValueFormatter formatter,
            Tuple<string, string> closeEvent = null,
            IEventBusPublisher eventBusPublisher = null)
        {
            _path = path;
            _machineUiFactory = machineUiFactory;
            _info = info;
            _formatter = formatter;
            _eventBusPublisher = eventBusPublisher;
            _closeEvent = closeEvent;
        }

        public void Execute()
        {
            // WithDigitFormatter must come before WithTotalWin, because the total is formatted
            // immediately. The default range formatter is used only when no formatter has been
            // set, so a null _formatter here also falls back to it. StartAnimation runs last, so
            // the show event fires after the text and the close event are in place.
            Result = (T)_machineUiFactory.CreateAndInitialize<T>(_path, SceneVersion.Default)
                        .Initialize(_eventBusPublisher)
                        .WithDigitFormatter(_formatter)
                        .WithTotalWin(_info.PrizePool)
                        .WithCloseEvent(_closeEvent)
                        .StartAnimation(_info);
        }

        /// <summary>
        /// Stays null until Execute has run.
        /// </summary>
        public T Result { get; private set; }
    }

    public class GrandSumoReelsJackpotShowPopupEventInfo : IShowPopupEventInfo
	{
		public readonly int JackpotIndex;
		/// <summary>
		/// The value written into the popup's total win text.
		/// </summary>
		public readonly double PrizePool;
		public readonly bool IsSuperMultiCoinGrab;

		public GrandSumoReelsJackpotShowPopupEventInfo(int jackpotIndex, double prizePool, bool isSuperMultiCoinGrab)
		{
			JackpotIndex = jackpotIndex;
			PrizePool = prizePool;
			IsSuperMultiCoinGrab = isSuperMultiCoinGrab;
		}
	}
}
