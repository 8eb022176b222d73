/*
 * Controls the arena popup, whose content comes from several sub-feature controllers. OnInitialize
 * subscribes to bus events that switch or enable tabs while the popup exists. TrySetData creates
 * and starts the child controllers, each bound to the presenter as its holder, and chains their
 * load tasks. It then applies the deeplink, announces ArenaOpened and hooks up the info button.
 * Tab clicks on the presenter are republished as DashesTabChanged. SetDeepLink must be called
 * before TrySetData runs for the deeplink to take effect.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Bank.Controller;
using BRITEVEX.Dashes.Bar.Controller;
using BRITEVEX.Dashes.Bar.View;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Dashes.Contracts;
using BRITEVEX.Dashes.Momentum.Controller;
using BRITEVEX.Dashes.Momentum.View.Arena;
using BRITEVEX.Dashes.RegularChallenges.Controller;
using BRITEVEX.Dashes.RegularChallenges.View.Arena;
using BRITEVEX.Dashes.SuperChallenges.Controller;
using BRITEVEX.Dashes.SuperChallenges.View;
using BRITEVEX.Dashes.View.Arena;
using BRITEVEX.Ext;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Controller
{
    public class DashesArenaController : DashesPopupControllerBase<DashesArenaPresenter, DashesArenaScreen, IDashesArenaScreen>
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBus;

        /// <summary>
        /// Filled in OnInitialize and disposed together in OnDispose.
        /// </summary>
        private IDisposable[] _subscriptions;
        /// <summary>
        /// Keeps the enum's default value unless SetDeepLink is called; it is only read by
        /// HandleDeeplink.
        /// </summary>
        private DashesDeeplink _deeplink;

        public DashesArenaController(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler, IControllerFactory controllerFactory, IEventBusService eventBus)
            : base(presenterFactory, assetsHandler)
        {
            _controllerFactory = controllerFactory;
            _eventBus = eventBus;
        }

        protected override string AssetsTag => "dashes_arena";

        public void SetDeepLink(DashesDeeplink dashesDeeplink)
        {
            _deeplink = dashesDeeplink;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // ChangesDashesTab is published by DashesArenaActivationController when a Rewards
            // request arrives while this arena is already open.
            _subscriptions = new[]
            {
                _eventBus.Subscribe<int>("BRITEVEX.Dashes", "ChangesDashesTab", OnChangeTabRequest),
                _eventBus.Subscribe<bool>("BRITEVEX.Dashes.Bar", "ProcessFeatureState", OnEnableTabRequest)
            };
        }

        private void OnChangeTabRequest(int tabType)
        {
            // Requests that arrive before the popup exists are dropped, not queued, because there
            // is no presenter to apply them to yet.
            if (IsPopupCreated)
            {
                Presenter.ActivateTab((DashesTabType)tabType);
            }
        }

        private void OnEnableTabRequest(bool value)
        {
            if (IsPopupCreated)
            {
                Presenter.EnableTab(value);
            }
        }

        protected override void OnDispose()
        {
            // Presenter handlers are removed before base disposal; the null checks inside these
            // methods cover the case where no presenter was ever created.
            UnsubscribeFromInfoButton();
            UnsubscribeFromTabButton();
            _subscriptions.DisposeAll();
            base.OnDispose();
        }

        protected override Task<bool> TrySetData()
        {
            Log.Info("Adding controllers for subfeatures");
            // The regular challenges, bank, momentum and super challenges children are started
            // together so that they load in parallel. The bar child is created only once the bank
            // task has completed.
            var regularsChallengesTask = AddChildController<DashesRegularChallengeArenaViewController, IDashesRegularChallengesArenaHolder>(Presenter);
            var bankTask = AddChildController<DashesBankMainController, IDashesMilestoneProgressArenaHolder>(Presenter);
            var momentumTask = AddChildController<DashesMomentumArenaViewController, IDashesMomentumArenaHolder>(Presenter);
            var superChallengesTask = AddChildController<DashesSuperChallengesArenaViewController, IDashesSuperChallengesArenaHolder>(Presenter);
            // Tab clicks are forwarded while the children are still loading, not only after the
            // chain has finished.
            SubscribeOnTabButtons();

            // Each lambda discards the previous bool, so the value passed to HandleArenaOpened is
            // the one from HandleDeeplink, which is always true. StopToken is passed to every step
            // of the chain.
            return regularsChallengesTask
                .Then(_ => bankTask, StopToken)
                .Then(_ => AddChildController<DashesBarArenaViewController, IDashesBarArenaHolder>(Presenter), StopToken)
                .Then(_ => momentumTask, StopToken)
                .Then(_ => superChallengesTask, StopToken)
                .Then(_ => HandleDeeplink(), StopToken)
                .Then(HandleArenaOpened, StopToken);
        }

        private void SubscribeOnTabButtons()
        {
            // Removing the handler first keeps a repeated call from attaching it twice.
            UnsubscribeFromTabButton();
            Presenter.TabActivated += OnTabActivated;
        }

        private void UnsubscribeFromTabButton()
        {
            if (Presenter != null)
            {
                Presenter.TabActivated -= OnTabActivated;
            }
        }

        private void OnTabActivated(DashesTabType tabType)
        {
            _eventBus.Publish("BRITEVEX.Dashes", "DashesTabChanged", (int)tabType);
        }

        private Task<bool> AddChildController<T, TParam>(TParam param) where T : DashesSubFeatureControllerBase
        {
            // Each child receives the presenter as its holder parameter and shares this popup's
            // view context. It is registered through AddController and then started, and its
            // LoadTask is what the chain above waits on.
            var controller = _controllerFactory.CreateEx<T, TParam>(param).Build();
            controller.SetViewContext(ViewContext);
            AddController(controller);
            controller.Start();
            return controller.LoadTask;
        }

        private Task<bool> HandleArenaOpened(bool isDataSet)
        {
            // DashesAssetsController reacts to ArenaOpened by loading the rewards, dash max offer
            // and info assets.
            _eventBus.PublishSimple(DashesEventBusInternalEvents.InternalTopic, DashesEventBusInternalEvents.ArenaOpened);
            // The info button is wired only after every child has loaded and the deeplink has been
            // applied.
            SubscribeOnInfoButton();
            return Task.FromResult(isDataSet);
        }

        private void SubscribeOnInfoButton()
        {
            UnsubscribeFromInfoButton();
            Presenter.InfoClicked += OnInfoClicked;
        }

        private void UnsubscribeFromInfoButton()
        {
            if (Presenter != null)
            {
                Presenter.InfoClicked -= OnInfoClicked;
            }
        }

        private async void OnInfoClicked()
        {
            // The view context stays locked while OpenInfo is published and is released when the
            // using block ends; the lock's Id is sent with the request.
            using (var context = await ViewContext.Lock(StopToken))
            {
                var data = new OpenInfoData
                {
                    ViewContextId = context.Id
                };
                await _eventBus.PublishRequestWithoutResponseSafe("BRITEVEX.Dashes.Bar", "OpenInfo", data);
            }
        }

        protected Task<bool> HandleDeeplink()
        {
            // DashMaxOffer switches to the rewards tab and also asks the bar feature to show its
            // offer. Rewards only switches the tab. Any other value leaves the tab unchanged.
            if (_deeplink == DashesDeeplink.DashMaxOffer)
            {
                Presenter.ActivateTab(DashesTabType.Rewards);
                _eventBus.PublishSimple("BRITEVEX.Dashes.Bar", "ShowDashMaxOffer");
            }
            else if (_deeplink == DashesDeeplink.Rewards)
            {
                Presenter.ActivateTab(DashesTabType.Rewards);
            }

            return Task.FromResult(true);
        }
    }
}
