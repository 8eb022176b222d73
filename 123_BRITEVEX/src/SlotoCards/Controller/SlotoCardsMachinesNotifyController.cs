/*
 * Extends the collectibles notify controller for the slot-machine context by adding event bus
 * subscriptions. OnInitialize registers three handlers before the base setup runs, and OnDispose
 * disposes them before the base removes its child. OnStart replaces the base start: it sets
 * IsShowMessageImmediatly to false before attaching the same service handlers. The events cache is
 * processed when a slot reports no activity. Choose-package and wild card bus events are turned
 * into command flows run with this controller.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.API.Storage;
using BRITEVEX.SlotoCards.ChoosePackage.Command;
using BRITEVEX.SlotoCards.WildCard.Command;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.SlotoCards.Controller
{
    public class SlotoCardsMachinesNotifyController : CollectiblesNotifyController
    {
        /// <summary>
        /// These keep their own references because the base class keeps its copies private.
        /// </summary>
        private readonly ICollectiblesService _collectiblesService;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Holds the IDisposable of each bus subscription made in OnInitialize; all of them are
        /// disposed together in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IFeatureProvider _featureProvider;

        public SlotoCardsMachinesNotifyController(Parameters parameters,
                                                  UIFactory uiFactory,
                                                  ICollectiblesService collectiblesService,
                                                  ICommandFactory commandFactory,
                                                  IOverlayFactory overlayFactory,
                                                  IBalanceUpdater balance,
                                                  ControllerFactory controllerFactory,
                                                  IEventBusSubscriber eventBusSubscriber,
                                                  SlotoCardsUrlResolver slotoCardsUrlResolver,
                                                  IEventBusPublisher eventBusPublisher,
                                                  IRemoteAssetsHandler remoteAssetsHandler,
                                                  ICollectiblesNotifyViewContextStorage viewContextStorage,
                                                  IGamerSettings gamerSettings,
                                                  GenericCommandProxy commandProxy,
                                                  IFeatureProvider featureProvider) 
            : base(parameters,
                   uiFactory,
                   collectiblesService,
                   commandFactory,
                   overlayFactory,
                   balance,
                   controllerFactory,
                   slotoCardsUrlResolver,
                   eventBusPublisher,
                   remoteAssetsHandler,
                   viewContextStorage,
                   gamerSettings,
                   commandProxy)
        {
            _collectiblesService = collectiblesService;
            _eventBusSubscriber = eventBusSubscriber;
            _commandFactory = commandFactory;
            _subscriptions = new List<IDisposable>();
            _commandProxy = commandProxy;
            _featureProvider = featureProvider;
        }

        protected override void OnInitialize()
        {
            // The subscriptions are registered before base.OnInitialize, so they are already
            // active when the base publishes SlotoCardsNotifyControllerInitialized.
            _subscriptions.Add(_eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities",
                "SlotActivitiesUpdated",
                ProcessSlotActivity));

            // The base controller publishes this topic when a finished set has a
            // CollectRandomCardAndPackage reward, and this handler answers it.
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.SlotoCards",
                "SlotoCardsChoosePackage",
                ProcessSlotoCardsChoosePackage));

            _subscriptions.Add(_eventBusSubscriber.Subscribe<List<string>>(
                "BRITEVEX.SlotoCards",
                "SlotoCardsWildCard",
                ProcessSlotoCardsWildCard));

            base.OnInitialize();
        }

        /// <summary>
        /// This does not call base.OnStart, so the flag stays false. The inherited OnStop still
        /// unsubscribes the service handlers.
        /// </summary>
        protected override void OnStart()
        {
            _collectiblesService.IsShowMessageImmediatly = false;

            Subscribe();
        }

        protected override void OnDispose()
        {
            // The bus subscriptions go first; the base then removes the CardsReceivedController
            // child.
            _subscriptions.DisposeAll();

            base.OnDispose();
        }

        private async void ProcessSlotActivity(SlotActivityContext context)
        {
            // Slot activity updates that still report activity do nothing. Only a NoSlotActivity
            // update asks the service to process its events cache.
            if (context.NoSlotActivity)
            {
                await _collectiblesService.ProcessEventsCache();
            }
        }

        private async void ProcessSlotoCardsChoosePackage()
        {
            await _commandFactory.Get<RunSlotoCardsChoosePackageFlowCommand>().Execute(this);
        }

        private async void ProcessSlotoCardsWildCard(List<string> gameIds)
        {
            // With the SlotoCardsV2 feature on, the V2 ShowWildCard command runs in ClearAll mode
            // for the given game ids. Otherwise the older all-wild-cards flow gets the same ids.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoCardsV2))
            {
                var context = new ShowWildCardContext(ViewContext, WildCardPlayMode.ClearAll, gameIds);
                await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", context);
            }
            else
            {
                // Даём игроку выбрать пэкейдж за собранный вайлд кард.
                await _commandFactory.Get<RunSlotoCardsAllWildCardsFlowCommand>()
                    .Execute(this, gameIds);
            }
        }
    }
}
