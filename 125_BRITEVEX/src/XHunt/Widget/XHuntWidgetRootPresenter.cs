/*
 * Creates and removes the XHunt widget in response to widget event bus messages. A
 * GetWidgetContent request that lists CE_XHunt first runs a loading child, and only when that
 * reports success and this presenter is still live does it add a widget presenter with the
 * request's registrator. A WidgetContentReleased message removes the current widget presenter.
 * Both subscriptions live from initialize until dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;
using BRITEVEX.XHunt.Widget.Storage;
using XLog;

namespace BRITEVEX.XHunt.Widget
{
	public class XHuntWidgetRootPresenter : PresenterBase
	{
		private readonly IEventBusService _eventBusService;

		[CanBeNull]
		private IDisposable[] _subscriptionTokens;
		[CanBeNull]
		private XHuntWidgetPresenter _widgetPresenter;

		public XHuntWidgetRootPresenter(IEventBusService eventBusService)
		{
			_eventBusService = eventBusService;
		}

		protected override System.Threading.Tasks.Task OnInitialize()
		{
			// The filter passes only requests whose WidgetTypes include CE_XHunt; other requests
			// never reach PrepareWidget.
			_subscriptionTokens = new[]
			{
				_eventBusService.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent", PrepareWidget, p => p.WidgetTypes.ToList().Contains(WidgetType.CE_XHunt)),
				_eventBusService.SubscribeSimple("Widgets", "WidgetContentReleased", RemoveWidget)
			};

			return CompletedTask;
		}

		protected override void OnDispose()
		{
			_subscriptionTokens.DisposeAll();
		}

		private void PrepareWidget(GetWidgetRequest request)
		{
			Observable.FromAsync(() => PrepareWidgetInternal(request))
				.Catch(_ => { }, Unit.Nothing, DisposeToken);
		}

		private async Task<Unit> PrepareWidgetInternal(GetWidgetRequest request)
		{
			// A false result or a completed presenter skips adding the widget.
			var executed = await AddChild<XHuntWidgetLoadingPresenter>().ObserveWithResult();
			if (!executed || Completed)
				return Unit.Nothing;

			_widgetPresenter = AddChild<XHuntWidgetPresenter, IWidgetRegistrator>(request.WidgetRegistrator);
			return Unit.Nothing;
		}

		private void RemoveWidget()
		{
			// The null check makes a release message with no widget present do nothing, and
			// clearing the field stops a second release from removing it again.
			if (_widgetPresenter != null)
			{
				TryRemoveChild(_widgetPresenter);
				_widgetPresenter = null;
			}
		}
	}
}
