/*
 * Listens on the event bus "Widgets" channel for widget content requests that name the machine
 * widget type. For each request it loads the assets, then attaches a child widget presenter
 * configured with the request's view context and registrator. A "WidgetContentReleased" event
 * removes that child. Both subscriptions are made in OnInitialize and disposed in OnDispose. The
 * view context reaches the child's container through the _viewContext field, so the field must be
 * set before AddChild runs.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Presenter
{
    public class ClansTournamentsMachineWidgetRegistrationPresenter : PresenterBase
    {
        private readonly IEventBusService _eventBusService;

        private IDisposable[] _subscriptionTokens;
        private IViewContext _viewContext;
        private ClansTournamentsMachineWidgetPresenter _widgetPresenter;

        public ClansTournamentsMachineWidgetRegistrationPresenter(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override Task OnInitialize()
        {
            // The predicate filters requests so that only those whose WidgetTypes include the
            // machine widget type reach PrepareWidget.
            _subscriptionTokens = new[]
            {
                _eventBusService.Subscribe<GetWidgetRequest>("Widgets",
                    "GetWidgetContent", PrepareWidget,
                    p => p.WidgetTypes.Contains(WidgetType.ClansTournamentsMachineWidget)),

                _eventBusService.SubscribeSimple("Widgets",
                    "WidgetContentReleased", RemoveWidget)
            };
            
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// As async void, this handler returns to the event bus at its first await. Each matching
        /// request starts its own asset-loading child.
        /// </summary>
        private async void PrepareWidget(GetWidgetRequest request)
        {
            // Completed is checked after the asset await, so no widget is created if this
            // presenter completed while loading was in progress.
            if (!await LoadWidgetAssets() || Completed)
            {
                return;
            }

            // ViewContextConfiguration reads this field, so it is assigned before AddChild is
            // given that callback.
            _viewContext = request.ViewContext;

            _widgetPresenter = AddChild<ClansTournamentsMachineWidgetPresenter, IWidgetRegistrator>(
                request.WidgetRegistrator, ViewContextConfiguration);

            // Observe waits until the child widget finishes. Clearing the field afterwards makes a
            // later release event do nothing for that widget.
            await _widgetPresenter.Observe();

            _widgetPresenter = null;
        }

        private void RemoveWidget()
        {
            // Both checks must pass: the field must still hold a widget and a child of that type
            // must still be attached.
            if (_widgetPresenter != null && HasChild<ClansTournamentsMachineWidgetPresenter>())
            {
                RemoveChild(_widgetPresenter);
            }
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the child's container from disposing the view context that
            // came with the request.
            builder.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
        }

        private Task<bool> LoadWidgetAssets()
        {
            return AddChild<ClansTournamentsMachineWidgetAssetsLoadingPresenter>().ObserveWithResult();
        }

        protected override void OnDispose()
        {
            // The null-conditional covers disposal before OnInitialize has created the
            // subscriptions.
            _subscriptionTokens?.DisposeAll();
        }
    }
}
