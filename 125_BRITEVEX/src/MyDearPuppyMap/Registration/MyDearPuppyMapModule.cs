/*
 * Wires the progress-map feature into Autofac and the event bus. The module registers two
 * selection popups, two controllers, two map view configurations (both as IMapViewConfiguration)
 * and a single starter. The starter builds MyDearPuppyProgressMapRootController, which subscribes
 * to progress-map and top-panel events when it initializes. Map requests are ignored until the top
 * panel has supplied a view context. For one of four skin ids, the controller picks the first
 * configuration listing that id, shows the selection controller as an overlay and publishes an
 * event based on its result.
 */
namespace BRITEVEX.MyDearPuppyMap.Registration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using AutofacExtensions;
    using AutofacExtensions.Controllers;
    using AutofacExtensions.Factories;
    using Autofac;
    using Core.Utils;
    using EventBus;
    using EventBus.Extensions;
    using EventBusExtensions.Params;
    using Orchestrator.Registration;
    using global::BRITEVEX.ProgressMap.Command;
    using MyDearPuppyMap.UI.View.LucyCasino;
    using MyDearPuppyMap.UI.View.MyDearPuppy;
    using Registration.Configuration;
    using Registration.Controller;
    using Segmentation.API;
    using SF.Common.Controllers;
    using SF.Common.Controllers.Infra;
    using SF.Common.UI;
    using SF.Common.View;

    /// <summary>
    /// Registers this feature's types with Autofac; ExternallyOwned types are never disposed by the
    /// container, so whoever creates them owns their lifetime.
    /// </summary>
    public class MyDearPuppyMapModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MyDearPuppyMapSelectionPopup>().ExternallyOwned();
            
            builder.RegisterType<LucyCasinoMapSelectionPopup>().ExternallyOwned();
            
            // SingleInstance gives one shared starter for the container's lifetime.
            builder.RegisterType<MyDearPuppyProgressMapModuleStarter>().As<IFeatureModuleStartable>()
                .SingleInstance();
                
            builder.RegisterType<MyDearPuppyMapSelectionController>().ExternallyOwned();
                
            builder.RegisterType<MyDearPuppyProgressMapRootController>().ExternallyOwned();
                
            // Both configurations use the same service type, so the root controller's
            // IEnumerable<IMapViewConfiguration> receives both; ShowProgressMap takes the first
            // whose SkinIds contains the requested id.
            builder.RegisterType<MyDearPuppyViewConfiguration>()
                .As<IMapViewConfiguration>();
                
            builder.RegisterType<LucyCasinoMapViewConfiguration>()
                .As<IMapViewConfiguration>();
        }
    }

    public class MyDearPuppyProgressMapModuleStarter : FeatureModuleStarterBase
    {
        public MyDearPuppyProgressMapModuleStarter(IModulesOrchestrator modulesOrchestrator, Monosyne.Threading.IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Reports no game features, since the collection is always empty.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Array<GameFeature>.Empty;

        protected override string FeatureName { get; } = "MyDearPuppyProgressMap";

        /// <summary>
        /// Creates the root controller with no extra parameters (null) and binds it to the view
        /// context given by the base class.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<MyDearPuppyProgressMapRootController>(null).WithContext(viewContext).Build();
        }
    }

    public class MyDearPuppyProgressMapRootController: ControllerBase
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly ControllerFactory _controllerContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusPublisher _publisher;
        private readonly IEnumerable<IMapViewConfiguration> _mapViewConfigurations;
        /// <summary>
        /// Holds all five event subscriptions as one CompositeDisposable, so OnDispose ends them
        /// together.
        /// </summary>
        private IDisposable _subscription;
        /// <summary>
        /// Set true by TopPanelViewContextUpdated and false by TopPanelDeinitialized; only
        /// OpenMapSelection checks it, while map info and cache cleaning run regardless.
        /// </summary>
        private bool _contextReady;

        public MyDearPuppyProgressMapRootController(
            IOverlayFactory overlayFactory,
            ControllerFactory controllerContext,
            IEventBusSubscriber eventBusSubscriber,
            ICommandFactory commandFactory,
            IEventBusPublisher publisher,
            IEnumerable<IMapViewConfiguration> mapViewConfigurations)
        {
            _overlayFactory = overlayFactory;
            _controllerContext = controllerContext;
            _eventBusSubscriber = eventBusSubscriber;
            _commandFactory = commandFactory;
            _publisher = publisher;
            _mapViewConfigurations = mapViewConfigurations;
        }

        protected override void OnInitialize()
        {
            // Subscriptions start in OnInitialize, so events published before initialization are
            // not received.
            _subscription = new CompositeDisposable
            (
                _eventBusSubscriber.Subscribe<OpenProgressMapParams>("BRITEVEX.ProgressMap", "OpenProgressMap", OpenMapSelection, null),
                _eventBusSubscriber.Subscribe<int>("BRITEVEX.ProgressMap", "OpenProgressMapInfo", OpenMapInfo, null),
                _eventBusSubscriber.Subscribe<int>("BRITEVEX.ProgressMap", "CleanProgressMapCache", CleanProgressMapCache, null),
                _eventBusSubscriber.Subscribe<IViewContext>("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", OnContextUpdated, null),
                _eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena:TopPanel", "TopPanelDeinitialized", () => { _contextReady = false; })
            );
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscription.Dispose();
        }

        /// <summary>
        /// Finds the view configuration for the skin, wraps it with skinId and ignoreMapMode in
        /// Parameters, creates T through the factory and adds it as an overlay; the returned task
        /// completes with the overlay's bool result.
        /// </summary>
        private Task<Core.OperationResult<bool>> ShowProgressMap<T>(int skinId, bool ignoreMapMode)
            where T : MyDearPuppyMapSelectionController
        {
            var configuration = _mapViewConfigurations.FirstOrDefault(x => x.SkinIds.Contains(skinId));
            
            // A skin id missing from every registered configuration throws here rather than
            // opening an empty map.
            if (configuration == null)
            {
                throw new ArgumentNullException($"Wrong progress map configuration for machine {skinId}");
            }
            
            var parameters = new MyDearPuppyMapSelectionController.Parameters(skinId, ignoreMapMode, configuration);
            
            return this.CreateAndAddController<T, bool>(_controllerContext, _overlayFactory, cf => cf.CreateEx<T, MyDearPuppyMapSelectionController.Parameters>(parameters, null));
        }

        /// <summary>
        /// async void because the event bus handler returns nothing; exceptions thrown here are not
        /// returned to the publisher.
        /// </summary>
        private async void OpenMapSelection(OpenProgressMapParams param)
        {
            var skinId = param.SkinId;

            // The readiness check comes before the skin filter, so before any view context arrives
            // every request is dropped.
            if(!_contextReady)
            {
                return;
            }

            // Only skin ids 444, 11444, 507 and 11507 are handled; any other id returns without
            // showing anything.
            if (skinId != 444
                && skinId != 11444
                && skinId != 507
                && skinId != 11507)
            {
                return;
            }
               
            
            var result = await this.ShowProgressMap<MyDearPuppyMapSelectionController>(skinId, false);

            // A true result publishes SelectProgressMap, otherwise ActiveProgressMap, both with
            // the skin id; e.g. skin 507 closing with true publishes SelectProgressMap(507).
            if (result.Result)
            {
                _publisher.Publish("BRITEVEX.ProgressMap", "SelectProgressMap", skinId);
                return;
            }
            
            _publisher.Publish("BRITEVEX.ProgressMap", "ActiveProgressMap", skinId);
        }

        /// <summary>
        /// Opens the same selection controller with ignoreMapMode true; its result is awaited but
        /// discarded, and nothing is published.
        /// </summary>
        private async void OpenMapInfo(int skinId)
        {
            if (skinId != 444
                && skinId != 11444
                && skinId != 507
                && skinId != 11507)
            {
                return;
            }

            await this.ShowProgressMap<MyDearPuppyMapSelectionController>(skinId, true);
        }
        
        /// <summary>
        /// Runs the cache-clean command only for the same four skin ids; other ids do nothing.
        /// </summary>
        private void CleanProgressMapCache(int skinId)
        {
            if (skinId == 444
                || skinId == 11444
                || skinId == 507
                || skinId == 11507)
            {
                _commandFactory.Get<CleanProgressMapCacheCommand>().Execute(skinId);
            }
        }

        private void OnContextUpdated(IViewContext context)
        {
            // The flag is set before SetViewContext, so the controller counts as ready as soon as
            // a context has been handed over.
            _contextReady = true;
            SetViewContext(context);
        }
    }
}
