/*
 * Opens the clan welcome popup as a child flow of a given controller.
 */
using Autofac;
using Core;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Welcome.Controller;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.Arena.Welcome.Command
{
	public class OpenClanWelcomePopupCommand
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IOverlayFactory _overlayFactory;

		public OpenClanWelcomePopupCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
		{
			_controllerFactory = controllerFactory;
			_overlayFactory = overlayFactory;
		}

		/// <summary>
		/// Passes both injected factories to the caller's CreateAndAddController for a
		/// ClanWelcomePopupController and returns that task, whose result carries a
		/// ClanControllerResult.
		/// </summary>
		public Task<OperationResult<ClanControllerResult>> Execute(ControllerBase controller)
		{
			return controller.CreateAndAddController<ClanWelcomePopupController, ClanControllerResult>(_controllerFactory, _overlayFactory);
		}
	}
}
