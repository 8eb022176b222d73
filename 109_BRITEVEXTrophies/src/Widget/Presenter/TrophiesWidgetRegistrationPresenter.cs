/*
 * Watches the event bus for widget requests and builds the Trophies widget presenter when the
 * machine has Trophies configuration. A request naming the Trophies type runs PrepareWidget. It
 * checks configuration through the interactor and runs a loading presenter. It then stores the
 * request's view context and adds a widget presenter with the request's registrator, putting that
 * view context into the child's scope. A release event removes the widget presenter, and the
 * interactor's bet subscription runs from construction until OnDispose.
 */
namespace BRITEVEX.Trophies.Widget.Presenter
{
    using System;
    using System.Global;
    using System.Linq;
    using System.Threading.Tasks;

    using Autofac;

    using Loading.Presenter;
    using Monosyne.Ext;
    using SF.Common.UI;


    using EventBus;
    using EventBus.Extensions;

    using Viper;
    using Interactor;
    using View;

    using Widgets.API;
    using BRITEVEX.Trophies.Common.Service;

    public class TrophiesWidgetRegistrationPresenter : PresenterBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly ITrophiesWidgetRegistrationInteractor _widgetRegistrationInteractor;
        private IDisposable[] _subscriptionTokens;

        private IViewContext _viewContext;
        private TrophiesWidgetPresenter _widgetPresenter;

        public TrophiesWidgetRegistrationPresenter(
            IEventBusService eventBusService,
            ITrophiesWidgetRegistrationInteractor widgetRegistrationInteractor)
        {
            _eventBusService = eventBusService;
            _widgetRegistrationInteractor = widgetRegistrationInteractor;
            // Bet updates are recorded from construction, before OnInitialize, so the current bet
            // is already in storage when a widget is built.
            _widgetRegistrationInteractor.Subscribe();
        }

        protected override Task OnInitialize()
        {
            _subscriptionTokens = new[]
            {
                _eventBusService.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent", PrepareWidget, x => x.WidgetTypes.Contains(WidgetType.Trophies)),
                _eventBusService.SubscribeSimple("Widgets", "WidgetContentReleased", RemoveWidget)
            };

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _widgetRegistrationInteractor.Unsubscribe();
            _subscriptionTokens.DisposeAll();
        }

        /// <summary>
        /// This is an async void event handler. It returns to the caller at its first await and
        /// continues later, so each await is followed by a Completed check.
        /// </summary>
        private async void PrepareWidget(GetWidgetRequest request)
        {
            var isAvailable = await _widgetRegistrationInteractor.IsConfigAvailable(request.MachineId, DisposeToken);
            if (!isAvailable || Completed)
            {
                return;
            }

            // Continues only when the loading presenter reports success.
            var loadingStatus = await AddChild<TrophiesLoadingPresenter, TrophiesLoadingData>(TrophiesLoadingData.FromTag("trophies")).ObserveWithResult();
            if (!loadingStatus || Completed)
            {
                return;
            }

            // Stored before AddChild because ViewContextConfiguration reads this field while the
            // child's scope is built.
            _viewContext = request.ViewContext;
            _widgetPresenter = AddChild<TrophiesWidgetPresenter, IWidgetRegistrator>(request.WidgetRegistrator, ViewContextConfiguration);
        }

        private void RemoveWidget()
        {
            // Nothing happens if no widget presenter was created, for example when the machine had
            // no configuration.
            if (_widgetPresenter != null)
            {
                RemoveChild(_widgetPresenter);
            }
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the child's scope from disposing the request's view context
            // when the presenter goes away.
            builder.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
        }
    }
}
