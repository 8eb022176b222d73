/*
 * Runs the follow-up steps after a big or mega win popup. The rate-us check runs first. Only if no
 * rate-us controller was shown and the calling controller's stop token is not cancelled does the
 * MegaWin gift-sending trigger run.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.RateUs;
using SM.Gifts.API.Contracts.Command;
using SM.Gifts.API.Model;

namespace BRITEVEX.Machines.Controllers.Popups.MegaWin
{
	public class HandlePostMegaWinPopupsCommand : IHandlePostMegaWinPopupsCommand
	{
		private readonly ICommandFactory _commandFactory;

		public HandlePostMegaWinPopupsCommand(ICommandFactory commandFactory)
		{
			_commandFactory = commandFactory;
		}

		public async Task Execute(UIControllerWithResultBase controller, int gameId)
		{
			var isRateUsControllerShown = await _commandFactory.Get<IRateUsCheckCommand>().Execute(controller);
			if (!isRateUsControllerShown) //else wait until RateUs controller will be finished
			{
				if (!controller.StopToken.IsCancellationRequested) //but do it only if controller is still visible
				{
					await _commandFactory.Get<ISendGiftsTriggerCommand>().Execute(controller, SendGiftsTrigger.MegaWin);
				}
			}
		}
	}
}
