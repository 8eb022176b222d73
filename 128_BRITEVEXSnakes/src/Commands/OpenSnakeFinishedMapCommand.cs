/*
 * Opens the finished-map screen of the snakes board with a list of rewards. It gates like the
 * other open commands: the board must be enabled and the board asset bundle fetched, and the
 * controller must not have been stopped in the meantime. It then creates a
 * SnakeFinishedMapController and hands it the rewards during setup. Any failed gate, or a
 * controller that did not complete, yields BoardMapResult.Nothing.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Command.Interface;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Controllers;

namespace BRITEVEX.Snakes.Commands
{
	public class OpenSnakeFinishedMapCommand : IOpenBoardFinishedMapCommand
	{
		private readonly ISnakesService _snakesService;
		private readonly IOverlayFactory _overlayFactory;
		private readonly ControllerFactory _controllerFactory;
		private readonly IRemoteAssetsHandler _assetsHandler;

		public OpenSnakeFinishedMapCommand(ISnakesService snakesService, IOverlayFactory overlayFactory,
			ControllerFactory controllerFactory, IRemoteAssetsHandler assetsHandler)
		{
			_snakesService = snakesService;
			_overlayFactory = overlayFactory;
			_controllerFactory = controllerFactory;
			_assetsHandler = assetsHandler;
		}

		public async Task<BoardMapResult> Execute(ControllerBase controller, BoardRewardsListModel rewardList,
			IViewContext lockedContext)
		{
			var result = _snakesService.IsBoardEnabled;
			if (result)
			{
				result = await _assetsHandler.RequestAndWait(SnakesRemoteResourcesTags.Board, controller.StopToken,
					lockedContext.CreateChild(), _overlayFactory);
			}

			// Cancellation is checked again after the asset wait, so a controller stopped while
			// assets were loading does not get a child map controller.
			if (result && !controller.StopToken.IsCancellationRequested)
			{
				var controllerResult = await controller
					.CreateAndAddController<SnakeFinishedMapController, BoardMapResult>(
						_controllerFactory,
						_overlayFactory,
						c =>
						{
							// Configures the new controller with the caller's reward list.
							c.WithRewards(rewardList);
						},
						context: lockedContext);
				if (controllerResult.IsCompleted)
				{
					return controllerResult.Result;
				}
			}

			return BoardMapResult.Nothing;
		}
	}
}
