/*
 * Gives the base activation controller WidgetType.Snakes, and when asked for a widget controller,
 * builds a SnakesWidgetController from the request.
 */
using EventBus;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.Snakes.Widget;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakesWidgetActivationController : BoardWidgetActivationController
	{
		private readonly IControllerFactory _controllerFactory;

		protected override WidgetType WidgetType => WidgetType.Snakes;

		public SnakesWidgetActivationController(
			IThreadEnvironment threadEnvironment,
			IEventBusSubscriber eventBusSubscriber,
			IControllerFactory controllerFactory) : base(threadEnvironment, eventBusSubscriber)
		{
			_controllerFactory = controllerFactory;
		}

		protected override ControllerBase CreateWidgetController(GetWidgetRequest request)
		{
			// The request's view context and widget registrator are both applied before Build, so
			// the built controller gets them from the request.
			return _controllerFactory.CreateEx<SnakesWidgetController>()
				.WithContext(request.ViewContext)
				.Set(c =>
				{
					c.WithWidgetRegistrator(request.WidgetRegistrator);
				})
				.Build();
		}
	}

}
