/*
 * Opens the snakes board screen only after passing two gates in order. First the board must be
 * enabled, and then the board remote asset bundle must be fetched. Only then is a
 * SnakeBoardController created under the calling controller. If a gate fails, or the child
 * controller does not complete, the result is BoardControllerResult.Nothing.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame;
using BRITEVEX.BoardGame.Command.Interface;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Controllers;

namespace BRITEVEX.Snakes.Commands
{
	public class OpenSnakeBoardCommand : IOpenBoardCommand
	{
		private readonly ISnakesService _snakesService;
		private readonly IOverlayFactory _overlayFactory;
		private readonly IControllerFactory _controllerFactory;
		private readonly IRemoteAssetsHandler _assetsHandler;

		public OpenSnakeBoardCommand(ISnakesService snakesService, IOverlayFactory overlayFactory,
			IControllerFactory controllerFactory,IRemoteAssetsHandler assetsHandler)
		{
			_snakesService = snakesService;
			_overlayFactory = overlayFactory;
			_controllerFactory = controllerFactory;
			_assetsHandler = assetsHandler;
		}

		public async Task<BoardControllerResult> Execute(IControllerBase controller, IViewContext context)
		{
			var result = _snakesService.IsBoardEnabled;
			if (result)
			{
				// The asset request runs only when the board is enabled, and a false result here
				// stops the controller from being created. The caller's stop token is passed to
				// the asset handler, along with a child of the context.
				result = await _assetsHandler.RequestAndWait(SnakesRemoteResourcesTags.Board, controller.StopToken, context.CreateChild(), _overlayFactory);
			}
			if (result)
			{
				var controllerResult = await controller.CreateAndAddController<SnakeBoardController, BoardControllerResult>(_controllerFactory, _overlayFactory, context: context);
				// A child controller that did not complete is handled like a failed gate and falls
				// through to Nothing.
				if (controllerResult.IsCompleted)
				{
					return controllerResult.Result;
				}
			}

			return BoardControllerResult.Nothing;
		}
	}
}
