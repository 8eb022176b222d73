/*
 * Creates the coin-grab win popup from a resource path through the machines UI factory, gives it
 * the respin count and total win, and then starts its animation with the popup event info. The
 * caller reads the created popup from Result after calling Execute.
 */
using ContentSystem.Scenes;
using SF.Common.View;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Winning;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups
{
	public class MolezillaCoinGrabWinPopupInitializeCommand : ICommandWithResult<MolezillaCoinGrabWinPopup>
	{
		private readonly string _path;
		private readonly double _totalWin;
		private readonly int _totalRespins;
		private readonly MachinesUIFactory _machineUiFactory;
		private readonly IShowPopupEventInfo _showPopupEventInfo;

		public MolezillaCoinGrabWinPopupInitializeCommand(string path, double totalWin, int totalRespins,
			MachinesUIFactory machineUiFactory, IShowPopupEventInfo showPopupEventInfo)
		{
			_path = path;
			_totalWin = totalWin;
			_totalRespins = totalRespins;
			_machineUiFactory = machineUiFactory;
			_showPopupEventInfo = showPopupEventInfo;
		}

		public void Execute()
		{
			// The chained With calls are cast back to the popup type, and the cast throws if the
			// chain returns some other type. Result stays null until Execute has run.
			Result = (MolezillaCoinGrabWinPopup)_machineUiFactory
				.CreateAndInitialize<MolezillaCoinGrabWinPopup>(_path, SceneVersion.V3)
				.WithRespinCounter(_totalRespins)
				.WithTotalWin(_totalWin);

			Result.StartAnimation(_showPopupEventInfo);
		}

		public MolezillaCoinGrabWinPopup Result { get; private set; }
	}
}
