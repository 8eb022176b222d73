/*
 * Shared base for the main controllers, which compose child controllers in OnStart.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Auctions.Controller.Flow
{
	public abstract class AuctionsMainControllerBase : ControllerBase
	{
		private readonly IControllerFactory _controllerFactory;

		protected AuctionsMainControllerBase(IControllerFactory controllerFactory)
		{
			_controllerFactory = controllerFactory;
		}

		protected override void OnInitialize() { }

		protected void AddController<T>(System.Action<T> prepareAction = null) where T : ControllerBase
		{
			// Each call builds a new child through the factory, so listing a type twice yields two
			// separate children.
			var controller = _controllerFactory.CreateEx<T>().Build();

			// The view context is set before prepareAction, so a callback can already rely on the
			// parent's context.
			controller.SetViewContext(ViewContext);
			prepareAction?.Invoke(controller);
			
			AddController(controller);
		}

		protected override void OnStop() { }

		protected override void OnDispose() { }
	}
}
