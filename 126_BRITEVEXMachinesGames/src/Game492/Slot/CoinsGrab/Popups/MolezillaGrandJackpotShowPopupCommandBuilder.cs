/*
 * Builds the command that shows the grand jackpot popup. The event info is cast to the reels
 * jackpot type, and its prize pool goes with a fixed resource path into a floating-with-text popup
 * initializer. The unit popup command then shows it using the context's controller, loading
 * overlay, stop token and default showing behavior.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups
{
	public class MolezillaGrandJackpotShowPopupCommandBuilder : IShowPopupCommandBuilder
	{
		public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
		{
			// The direct cast throws InvalidCastException when any other event info type is
			// passed.
			var eventInfo = (ReelsJackpotShowPopupEventInfo)showPopupEventInfo;

			return new ShowUnitPopupCommand<SimpleFloatingWithTextPopup>(
				context.Controller,
				context.LoadingOverlayFactory,
				new SimpleFloatingPopupInitializeWithTextCommand<SimpleFloatingWithTextPopup>(
					"slot/popups/coinGrab/jackpotGrand.object",
					context.MachineUiFactory,
					eventInfo.PrizePool,
					eventInfo),
				context.StopTokenSource,
				context.DefaultShowingBehavior);
		}
	}
}
