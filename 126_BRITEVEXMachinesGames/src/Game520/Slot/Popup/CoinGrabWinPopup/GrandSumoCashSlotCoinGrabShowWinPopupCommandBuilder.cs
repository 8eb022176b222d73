/*
 * Turns a show-popup request into a command that shows the coin-grab win popup. Build casts the
 * event info to the game's jackpot event info and packs it, with the popup path, the formatter,
 * the optional close event and the context's event bus publisher, into an initialize command. It
 * then hands that command to ShowUnitPopupCommand together with the context's controller, loading
 * overlay factory, stop token source and default showing behavior.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Common.Popups;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Util;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.UI;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game520.Slot.Popup.CoinGrabWinPopup
{
	public class GrandSumoCashSlotCoinGrabShowWinPopupCommandBuilder : IShowPopupCommandBuilder
	{
		readonly IValueFormatter _formatter;
		readonly Tuple<string, string> _closeEvent;
		readonly string _popupPath;

		/// <summary>
		/// popupPath defaults to a scene object under the free-spins win popups. closeEvent may
		/// stay null, and then the popup publishes nothing when it closes.
		/// </summary>
		public GrandSumoCashSlotCoinGrabShowWinPopupCommandBuilder(IValueFormatter formatter,
			string popupPath = "slot/popups/freespins/win/MoneyCaseWin.object",
			Tuple<string, string> closeEvent = null)
		{
			_formatter = formatter;
			_popupPath = popupPath;
			_closeEvent = closeEvent;
		}

		public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
		{
			// Any other IShowPopupEventInfo type makes this cast throw InvalidCastException.
			var reelsJackpotShowPopupEventInfo = (GrandSumoReelsJackpotShowPopupEventInfo)showPopupEventInfo;
            var reelsJackpotInitializeWinPopupCommand = new GrandSumoInitializeWinPopupCommand<GrandSumoCoinGrabWinPopup>(
                _popupPath,
                context.MachineUiFactory,
				reelsJackpotShowPopupEventInfo,
                _formatter,
				_closeEvent,
				context.EventBusPublisher
			);

			return new ShowUnitPopupCommand<GrandSumoCoinGrabWinPopup>(
				context.Controller,
				context.LoadingOverlayFactory,
				reelsJackpotInitializeWinPopupCommand,
				context.StopTokenSource,
				context.DefaultShowingBehavior
			);
		}
	}
}
