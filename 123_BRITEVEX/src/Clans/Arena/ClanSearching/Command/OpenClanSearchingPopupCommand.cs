/*
 * Opens the clan search popup as a child of a running controller. Execute passes the controller
 * and overlay factories to CreateAndAddController with no setup action. The new controller gets a
 * child view context tied to the caller's StopToken. The returned task ends with the search
 * popup's ClanControllerResult.
 */
using System.Threading.Tasks;
using Autofac;
using Core;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.ClanSearching.Controller;
using BRITEVEX.Clans.Arena.Controller;

namespace BRITEVEX.Clans.Arena.ClanSearching.Command
{
	public class OpenClanSearchingPopupCommand
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IOverlayFactory _overlayFactory;

		public OpenClanSearchingPopupCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
		{
			_controllerFactory = controllerFactory;
			_overlayFactory = overlayFactory;
		}

		public Task< OperationResult< ClanControllerResult > > Execute(SF.Common.Controllers.Infra.ControllerBase controller)
		{
			return controller.CreateAndAddController<ClanSearchingPopupController, ClanControllerResult>(_controllerFactory, _overlayFactory, (System.Action<ClanSearchingPopupController>)null, null, controller.ViewContext.CreateChild(controller.StopToken), default);
		}
	}
}
