/*
 * Root controller that opens the player profile in response to event-bus requests. It subscribes
 * on initialize and disposes the subscriptions on dispose. Each request goes through the same
 * checks in order. Maintenance mode shows a popup instead. Otherwise the page's gating feature
 * must be known and enabled, and the view context must be able to show. Only then is
 * PlayerProfileLoadController run. When that controller closes with a navigation request, the
 * requested machine launch or payment page is opened afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PaymentPageFacelift.API.Command;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Command;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.PlayerProfile.Controller
{
    public class PlayerProfileRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileRootController");
        private readonly IEventBusSubscriber _eventBusSubscriber;

        /// <summary>
        /// Filled by SubscribeToEventBus during initialization and emptied by
        /// UnsubscribeFromEventBus on dispose.
        /// </summary>
        private List<IDisposable> _subscriptionTokens;
        private readonly ICommandFactory _commandFactory;
        private readonly IFeatureProvider _featureProvider;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// Maps each page type to the feature id that must be enabled before that page can open.
        /// </summary>
        private readonly Dictionary<PlayerProfilePageType, GameFeatureString> _playerProfilePageTypeMap;
        private readonly IControllerRunner _runner;

        public PlayerProfileRootController(IEventBusSubscriber eventBusSubscriber, ICommandFactory commandFactory, IFeatureProvider featureProvider, IObservableViewContext observableViewContext, ISubFeatureFacade[] subFeatures, IControllerRunner runner)
        {
            _runner = runner;
            _eventBusSubscriber = eventBusSubscriber;

            _commandFactory = commandFactory;
            _featureProvider = featureProvider;
            _observableViewContext = observableViewContext;
            // ToDictionary throws ArgumentException if two facades share a PageType. Add also
            // throws if a facade already registers Home.
            _playerProfilePageTypeMap = subFeatures.ToDictionary(sf => sf.PageType, sf => sf.FeatureSegment);
            // The map has been done in this way to avoid config updates in case in a release in which we need the segment,
            //but we are not updating the client configuration.
            _playerProfilePageTypeMap.Add(PlayerProfilePageType.Home, GameFeatureString.PlayerProfile);
        }

        protected override void OnInitialize()
        {
            SubscribeToEventBus();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            UnsubscribeFromEventBus();
        }

        private void SubscribeToEventBus()
        {
            Log.Info("PlayerProfile:: SubscribeToEventBusOpenPlayerProfile");

            // Both handlers use the same event name. One takes a bare page type, the other a
            // PlayerProfileContext that carries its own view context.
            _subscriptionTokens = new List<IDisposable> {
                _eventBusSubscriber.Subscribe<PlayerProfilePageType>("BRITEVEX.PlayerProfile", "OpenPlayerProfile", OpenPlayerProfile),
                _eventBusSubscriber.Subscribe<PlayerProfileContext>("BRITEVEX.PlayerProfile", "OpenPlayerProfile", OpenPlayerProfileWithContext)
            };
        }

        private void OpenPlayerProfile(PlayerProfilePageType pageType)
        {
            // The shared observable view context supplies both the target context and whether it
            // can show.
            OpenPlayerProfileInternal(pageType, _observableViewContext.ViewContext, _observableViewContext.CanViewContextShow);
        }
        
        private void OpenPlayerProfileWithContext(PlayerProfileContext playerProfileContext)
        {
            // A missing or dead view context makes canViewContextShow false. The request then
            // passes the feature checks but opens nothing.
            var viewContextAlive = playerProfileContext.ViewContext != null && playerProfileContext.ViewContext.IsAlive;
            
            OpenPlayerProfileInternal(playerProfileContext.PageType, playerProfileContext.ViewContext, viewContextAlive);
        }

        /// <summary>
        /// Being async void, this handler returns to the event bus at its first await. Its
        /// exceptions cannot be observed by the publisher.
        /// </summary>
        private async void OpenPlayerProfileInternal(PlayerProfilePageType pageType, IViewContext viewContext, bool canViewContextShow)
        {
            // Maintenance mode takes priority over every page and feature check. The popup is
            // shown even for unknown page types.
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.PlayerProfileMaintenanceMode))
            {
                await _commandFactory.Get<IShowMaintenancePopupCommand>().Execute(this);
            }
            else
            {
                // Page types with no registered sub-feature and no Home fallback are logged and
                // ignored.
                if (!_playerProfilePageTypeMap.TryGetValue(pageType, out GameFeatureString pageFeatureId))
                {
                    Log.Error($"We don't have a page parameter for {pageType} page.");
                    return;
                }

                // A disabled feature drops the request silently, without logging.
                if (_featureProvider.IsFeatureIdEnabled(pageFeatureId))
                {
                    if (canViewContextShow)
                    {
                        // The controller may have been disposed since the request arrived, so no
                        // child controller is started.
                        if (!IsControllerAlive)
                            return;

                        // The configure callback sets the start page before the load controller
                        // runs. The await lasts until the profile closes and returns its result.
                        var result = await _runner.Run<PlayerProfileLoadController, PlayerProfileResult>(this , x =>
                        {
                            x.SetPageStartType(pageType);
                        }, null, viewContext);

                        // If the user is still there and the profile closes because it has to navigate somewhere,
                        // we must do that now (otherwise it would be lost)
                        if (IsControllerAlive && result.OperationResult == PlayerProfileOperationResult.ClosedWithRequest)
                        {
                            await ProceedProfileNavigationRequest(result);
                        }
                    }
                }
            }
        }

        private void UnsubscribeFromEventBus()
        {
            // The list is cleared after disposal, so later calls find no tokens to dispose.
            _subscriptionTokens.DisposeAll();
            _subscriptionTokens.Clear();
        }

        /// <summary>
        /// Only machine-launch and payment-page close requests are handled. Any other request type
        /// is ignored. A machine request goes through OpenMachineCommand, which returns to the
        /// lobby before launching.
        /// </summary>
        private async Task ProceedProfileNavigationRequest(PlayerProfileResult profileResult)
        {
            if (profileResult.CloseRequest is PlayerProfileOpenMachineRequest machineRequest)
            {
                await _commandFactory.Get<OpenMachineCommand>().Execute(machineRequest.IconViewModel);
                return;
            }

            if (profileResult.CloseRequest is PlayerProfileOpenPaymentPageRequest paymentRequest)
            {
                // Default and FamilyMemberLimitIncrease open the standard payment page.
                // VideoBundlePurchase restricts it to the video bundles tab. RewardPiggyBank goes
                // to the piggy bank purchase instead. Other page types do nothing.
                switch (paymentRequest.PageType)
                {
                    case PaymentPageType.Default:
                    case PaymentPageType.FamilyMemberLimitIncrease:
                        await _commandFactory.Get<IOpenPaymentPageCommand>()
                            .Execute(this, paymentRequest.TransactionSourceType);
                        break;
                    case PaymentPageType.VideoBundlePurchase:
                        await _commandFactory.Get<IOpenPaymentPageCommand>()
                            .Execute(this, paymentRequest.TransactionSourceType, PaymentPageTabs.VideoBundlesOnly);
                        break;
                    case PaymentPageType.RewardPiggyBank:
                        await _commandFactory.Get<IBuyBreakPiggyBankCommand>().Execute(this, true, true, paymentRequest.TransactionSourceType);
                        break;
                }
            }
        }
        
    }
}
