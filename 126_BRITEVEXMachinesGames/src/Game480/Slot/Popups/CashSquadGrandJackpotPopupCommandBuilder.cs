/*
 * Turns a grand jackpot popup event into a command that loads and shows a
 * CashSlotGrandJackpotPopup. Build casts the event info and passes it to CreateCommand.
 * CreateCommand takes the controller, loading overlay, stop token and showing behaviour from the
 * context. It pairs them with an initialize command that receives the popup path, the prize pool
 * and a simple range formatter.
 */
using System.Threading.Tasks;
using Monosyne.Utils.Base.StopToken;
using SF.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowingBehaviors;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
	public class CashSquadGrandJackpotPopupCommandBuilder : IShowPopupCommandBuilder
	{
		public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
		{
			// This is a plain cast, so an event info of any other type throws
			// InvalidCastException.
			var info = (ReelsJackpotShowPopupEventInfo) showPopupEventInfo;
			
			return CreateCommand(context, info);
		}

		private ShowUnitPopupCommand<CashSlotGrandJackpotPopup> CreateCommand(IShowPopupCommandContext context, ReelsJackpotShowPopupEventInfo info)
		{
			return new ShowUnitPopupCommand<CashSlotGrandJackpotPopup>(
				context.Controller,
				context.LoadingOverlayFactory,
				new ReelsJackpotInitializeWinPopupCommand<CashSlotGrandJackpotPopup>(
					GetPopupPath(info),
					context.MachineUiFactory,
					info.PrizePool,
					new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.SimpleRangeFormatContainer)),
				context.StopTokenSource,
				context.DefaultShowingBehavior);
		}
		private string GetPopupPath(ReelsJackpotShowPopupEventInfo info)
		{
			// JackpotIndex selects the name from GrandJackpotNamesByGameZone, so every index sent
			// here needs an entry there; that name becomes the file stem under
			// slot/popups/jackpotWin/.
			return $"slot/popups/jackpotWin/{CashSquadConstants.GrandJackpotNamesByGameZone[info.JackpotIndex]}.object";
		}
	}
}
