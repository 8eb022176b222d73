/*
 * Turns a coin-grab win popup event into a command that loads and shows that popup. Build casts
 * the event info to the CashSquad reels-jackpot type and hands it to CreateCommand. CreateCommand
 * takes the controller, loading overlay factory, stop token source and default showing behaviour
 * from the context. It wraps them around an initialize command built from the popup path, the
 * prize pool and a simple range formatter.
 */
using System.Threading.Tasks;
using Monosyne.Utils.Base.StopToken;
using SF.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.Animation.Popup;
using BRITEVEX.Machines.Slots.Games.Common.ShowingBehaviors;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
	public class CashSquadCoinGrabWinPopupCommandBuilder : IShowPopupCommandBuilder
	{
		public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
		{
			// This is a plain cast, so any other event info type throws InvalidCastException here.
			var info = (CashSquadReelsJackpotShowPopupEventInfo)showPopupEventInfo;

			return CreateCommand<ReelsJackpotWinPopupBase>(context, info);
		}

		private ShowUnitPopupCommand<T> CreateCommand<T>(IShowPopupCommandContext context, CashSquadReelsJackpotShowPopupEventInfo info) where T : ReelsJackpotWinPopupBase
		{
			return new ShowUnitPopupCommand<T>(
				context.Controller,
				context.LoadingOverlayFactory,
				new ReelsJackpotInitializeWinPopupCommand<T> (
					GetPopupPath(info),
					context.MachineUiFactory,
					info.PrizePool,
					new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.SimpleRangeFormatContainer)
				),
				context.StopTokenSource,
				context.DefaultShowingBehavior);
		}
		private string GetPopupPath(CashSquadReelsJackpotShowPopupEventInfo info)
		{
			// ActiveGameField is inserted as is, so field 3 gives
			// slot/popups/freespins/win/CoinGrab_end3.object.
			return $"slot/popups/freespins/win/CoinGrab_end{info.ActiveGameField}.object";
		}
	}
}
