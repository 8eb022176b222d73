/*
 * Shows the XHunt widget while this presenter lives. On initialize it registers a new widget
 * model, sets the three images, starts a timer child that completes this presenter when it
 * finishes, and attaches a notification child. A click detaches the notification child and click
 * handling, runs the OpenXHunt command, and reattaches both unless the presenter completed
 * meanwhile. On dispose it unregisters the model and unsubscribes.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.Common.Node;
using Monosyne.Sprite;
using SF.Common;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.Viper.Extensions.Timer.View;
using BRITEVEX.Widgets.API;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Common.Presenter;
using BRITEVEX.XHunt.Widget.Interactor;
using BRITEVEX.XHunt.Widget.Model;
using BRITEVEX.XHunt.Widget.View;
using SF.Common.UI;

namespace BRITEVEX.XHunt.Widget
{
	public class XHuntWidgetPresenter : PresenterBase
	{
		private readonly IWidgetRegistrator _registrator;
		private readonly IXHuntWidgetView _view;
		private readonly IXHuntWidgetInteractor _interactor;
		private readonly IViewContext _viewContext;
		private readonly GenericCommandProxy _commandProxy;

		private XHuntWidgetModel _widgetModel;
		private PresenterBase _notificationPresenter;

		public XHuntWidgetPresenter(IXHuntWidgetInteractor interactor, IXHuntWidgetView view, IViewContext viewContext, IWidgetRegistrator registrator, GenericCommandProxy commandProxy)
		{
			_interactor = interactor;
			_viewContext = viewContext;
			_registrator = registrator;
			_view = view;
			_commandProxy = commandProxy;
		}

		protected override Task OnInitialize()
		{
			// InitializeView runs only after RegisterWidget returns; an exception from either one
			// goes to OnException, which completes the presenter.
			Observable.FromAction(RegisterWidget)
				.Then(InitializeView, DisposeToken)
				.Catch(OnException, DisposeToken);

			// Subscribe runs as soon as the chain is set up, not after it has finished.
			Subscribe();

			return CompletedTask;
		}

		protected override void OnDispose()
		{
			Observable.FromAction(UnRegisterWidget)
				.Catch(OnException, DisposeToken);

			UnSubscribe();
		}

		private Task<Unit> InitializeView()
		{
			_view.SetWidgetBg(_interactor.WidgetBgIcon);
			_view.SetWidgetTitle(_interactor.WidgetTitleIcon);
			_view.SetWidgetHuntIcon(_interactor.HuntIcon);

			// Passing Complete means this presenter ends once the timer child finishes.
			AddChild<TimerPresenter>(TimerConfiguration).Observe().Then(Complete, DisposeToken);

			// The cast requires the view object to implement IXHuntWidgetNotificationView as well.
			_notificationPresenter = AddChild<XHuntWidgetNotificationPresenter, IXHuntWidgetNotificationView>((IXHuntWidgetNotificationView)_view);

			return Task.FromResult(Unit.Nothing);
		}

		private void TimerConfiguration([NotNull] ContainerBuilder b)
		{
			// The remaining time becomes float milliseconds; for example 90 minutes gives
			// 5,400,000, and a past end date gives a negative value.
			var data = new TimerData((float)_interactor.HuntDuration.TotalMilliseconds);
			var resolver = new XHuntEndTimeFormatter(_view.TimerTextResolver);

			b.RegisterInstance(data);
			b.RegisterInstance(resolver).As<ITimeFormatter>();
			// ExternallyOwned keeps the timer's container from disposing the view, which this
			// presenter keeps using.
			b.RegisterInstance<ITimerView>((ITimerView)_view).As<ITimerView>().ExternallyOwned();
		}

		private void RegisterWidget()
		{
			var model = new XHuntWidgetModel();
			// The as-cast passes null when the view is some other IXHuntWidgetView implementation.
			_registrator.RegisterWidget(_view as XHuntWidgetView, model);
			// The model is kept only after registration returns, so a throwing registration leaves
			// nothing for UnRegisterWidget to undo.
			_widgetModel = model;
		}
		private void UnRegisterWidget()
		{
			// The null check and reset make a second unregister call do nothing.
			if (_widgetModel != null)
			{
				_registrator.UnregisterWidget(_widgetModel);
				_widgetModel = null;
			}
		}

		private void Subscribe()
		{
			_view.Clicked += WidgetClicked;
		}
		private void UnSubscribe()
		{
			_view.Clicked -= WidgetClicked;
		}

		private async void WidgetClicked()
		{
			// Unsubscribing first means clicks made while the flow is open are ignored.
			UnSubscribe();
			TryRemoveChild(_notificationPresenter);

			await Observable.FromAsync(OpenArenaFlow)
				.Catch(OnArenaFlowException, DisposeToken);

			// If the presenter completed during the flow, the notification child and click
			// handling are not restored.
			if (Completed)
				return;

			_notificationPresenter = AddChild<XHuntWidgetNotificationPresenter, IXHuntWidgetNotificationView>((IXHuntWidgetNotificationView)_view);
			Subscribe();
		}

		private async Task<Unit> OpenArenaFlow()
		{
			// The chase id comes from the last state stored for the widget, so storage must be
			// filled before a click.
			var context = new XHuntContext(_viewContext, "x-hunt-widget", _interactor.ChaseStateUpdateArgs.ChaseId, default(XHuntOpenTarget));

			await _commandProxy.Execute<IXHuntContext>("BRITEVEX.XHunt", "OpenXHunt", context);
			return Unit.Nothing;
		}

		private Task<Unit> OnArenaFlowException(Exception ex)
		{
			// A failure shows an ErrorPresenter and resolves to Unit once it finishes, so
			// WidgetClicked carries on and re-subscribes.
			return AddChild<ErrorPresenter, Exception>(ex)
				.Observe()
				.Select(() => Unit.Nothing, DisposeToken);
		}

		private Task<Unit> OnException(Exception ex)
		{
			Complete();
			return Task.FromResult(Unit.Nothing);
		}
	}
}
