/*
 * Opens the snakes map screen behind the same gates as the other open commands. The board must be
 * enabled, its asset bundle fetched, and the controller not stopped. A SnakeMapController is then
 * created and set up with the requested additional action. If any gate fails, or the map
 * controller does not complete, BoardMapResult.Nothing is returned.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.Command.Interface;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Controllers;

namespace BRITEVEX.Snakes.Commands
{
	public class OpenSnakeMapCommand : IOpenBoardMapCommand
	{
		private readonly ISnakesService _snakesService;
		private readonly IOverlayFactory _overlayFactory;
		private readonly IControllerFactory _controllerFactory;
		private readonly IRemoteAssetsHandler _assetsHandler;

		public OpenSnakeMapCommand(ISnakesService snakesService, IOverlayFactory overlayFactory,
			IControllerFactory controllerFactory, IRemoteAssetsHandler assetsHandler)
		{
			_snakesService = snakesService;
			_overlayFactory = overlayFactory;
			_controllerFactory = controllerFactory;
			_assetsHandler = assetsHandler;
		}

		/// <summary>
		/// Because action defaults to MapAdditionalAction.Nothing, callers that pass no action open
		/// the plain map.
		/// </summary>
		public async Task<BoardMapResult> Execute(ControllerBase controller, IViewContext lockedContext, MapAdditionalAction action = MapAdditionalAction.Nothing)
		{
			var result = _snakesService.IsBoardEnabled;

			if (result)
			{
				result = await _assetsHandler.RequestAndWait(SnakesRemoteResourcesTags.Board, controller.StopToken, lockedContext.CreateChild(), _overlayFactory);
			}
			
			// Checking the stop token after the asset wait keeps a controller that was stopped
			// during loading from creating the map controller.
			if (result && !controller.StopToken.IsCancellationRequested)
			{
				var controllerResult = await controller
					.CreateAndAddController<SnakeMapController, BoardMapResult>(
						_controllerFactory,
						_overlayFactory,
						c =>
						{
							// Forwards the caller's additional action to the new map controller.
							c.WithAdditionalAction(action);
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
