/*
 * Subscribes on initialization to widget-content requests on the "Widgets" channel and to its
 * content-released notices. The request subscription is filtered to requests whose widget types
 * include this controller's WidgetType. A matching request creates and starts one widget
 * controller through the subclass's factory. A release posts the removal to the thread
 * environment, so the widget is disposed there and not inside the event callback. Disposing
 * removes any widget first, then drops both subscriptions.
 */
using System;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.BoardGame.Controller
{
	/// <summary>
	/// Makes a board's widget when a machine asks for widgets of its type ("Widgets"/"GetWidgetContent"), one at a time,
	/// and disposes it when the widgets are released.
	/// </summary>
	public abstract class BoardWidgetActivationController : ControllerBase
	{
		private readonly IThreadEnvironment _threadEnvironment;
		private readonly IEventBusSubscriber _eventBusSubscriber;

		private IDisposable[] _subscriptions;
		private ControllerBase _widgetController;

		protected BoardWidgetActivationController(IThreadEnvironment threadEnvironment, IEventBusSubscriber eventBusSubscriber)
		{
			_threadEnvironment = threadEnvironment;
			_eventBusSubscriber = eventBusSubscriber;
		}

		public override bool HasFastInitialization => true;

		protected abstract WidgetType WidgetType { get; }

		protected abstract ControllerBase CreateWidgetController(GetWidgetRequest request);

		protected override void OnInitialize()
		{
			_subscriptions = new[]
			{
				_eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent",
					PrepareWidget, p => p.WidgetTypes.Contains(WidgetType)),
				_eventBusSubscriber.SubscribeSimple("Widgets", "WidgetContentReleased", RemoveWidget)
			};
		}

		protected override void OnStart()
		{
		}

		private void PrepareWidget(GetWidgetRequest request)
		{
			// A request while a widget exists is dropped, so at most one widget controller lives
			// at a time.
			if (_widgetController != null)
				return;
			_widgetController = CreateWidgetController(request);
			_widgetController.Start();
		}

		private void RemoveWidget() => _threadEnvironment.Post(RemoveWidgetController);

		private void RemoveWidgetController()
		{
			// Covers a release with no widget, and a posted removal that runs after OnDispose has
			// already removed it.
			if (_widgetController == null)
				return;
			_widgetController.Dispose();
			_widgetController = null;
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			RemoveWidgetController();
			_subscriptions.DisposeAll();
		}
	}
}
