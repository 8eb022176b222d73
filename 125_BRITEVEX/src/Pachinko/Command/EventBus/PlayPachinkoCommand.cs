/*
 * Starts a Pachinko game by creating a PachinkoGameController as a child of the requesting
 * controller, and waits until that call completes.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.Controller;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.Pachinko.Command.EventBus
{
	[UsedImplicitly]
	public class PlayPachinkoCommand : EventBusCommand<PlayPachinkoParams>
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IOverlayFactory _overlayFactory;

		public PlayPachinkoCommand(
			ResponseWithTopic responseWithTopic,
			IEventBusService busService,
			IControllerFactory controllerFactory,
			IOverlayFactory overlayFactory
		)
			: base(responseWithTopic, busService)
		{
			_controllerFactory = controllerFactory;
			_overlayFactory = overlayFactory;
		}

		protected override async Task ProcessCommand(PlayPachinkoParams pachinkoParams)
		{
			// The setup callback passes the requested board id to the new controller. The parent's
			// view context and the request's stop token are reused, and the overlay factory is
			// passed along.
			await pachinkoParams.ParentController.CreateAndAddController<PachinkoGameController, Monosyne.Unit>(
				_controllerFactory,
				_overlayFactory,
				controller => { controller.SetBoardId(pachinkoParams.BoardId); },
				null,
				pachinkoParams.ParentController.ViewContext,
				pachinkoParams.StopToken);
		}
	}
}
