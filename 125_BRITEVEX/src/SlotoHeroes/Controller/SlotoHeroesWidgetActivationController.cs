/*
 * Builds the SlotoHeroes widget when the Widgets bus asks for content for a machine listed in the
 * cached init data. PrepareWidget chains several steps: it downloads the "slotoheroes" remote
 * assets, reads and parses the JSON config, and sets up the tutorial. It then creates and starts
 * one SlotoHeroesWidgetController and publishes PetBook and InGameStore init messages built from
 * the config sections. After each await it checks that the controller is alive, and it stops with
 * an error log when a step fails. Removal requests from "WidgetContentReleased" or
 * "RemoveSlotoHeroesWidget" go through _threadEnvironment.Marshal to RemoveWidgetController, which
 * dispose also calls directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Resources;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoHeroes.Contracts;
using BRITEVEX.SlotoHeroes.Data;
using BRITEVEX.SlotoHeroes.Data.Messaging;
using BRITEVEX.SlotoHeroes.Data.PetBookConfigs;
using BRITEVEX.SlotoHeroes.Service;
using BRITEVEX.Tutorial.Api.Handler;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.SlotoHeroes.Controller
{
    public class SlotoHeroesWidgetActivationController : ControllerBase
    {
        /// <summary>
        /// This path is opened through _resourceFactory only after LoadResources succeeds.
        /// </summary>
        private const string ConfigFilePath = "SlotoHeroes/Widget/config/json/conf.json";

        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoHeroesWidgetActivationController");

        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IEventBusService _eventBusService;
        private readonly ISlotoHeroesService _slotoHeroesService;
        private readonly ControllerFactory _controllerContext;
        private readonly ResourceFactory _resourceFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ITutorialHandler _tutorialHandler;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private SlotoHeroesWidgetController _widgetController;

        public SlotoHeroesWidgetActivationController(IThreadEnvironment threadEnvironment, IEventBusService eventBusService,
            ISlotoHeroesService slotoHeroesService, ControllerFactory controllerContext,
            ResourceFactory resourceFactory, IRemoteAssetsHandler assetsHandler, 
            ITutorialHandler tutorialHandler)
        {
            _threadEnvironment = threadEnvironment;
            _eventBusService = eventBusService;
            _slotoHeroesService = slotoHeroesService;
            _controllerContext = controllerContext;
            _resourceFactory = resourceFactory;
            _assetsHandler = assetsHandler;
            _tutorialHandler = tutorialHandler;
        }

        protected override void OnInitialize()
        {
            // The filter predicate lets only requests whose WidgetTypes include SlotoHeroes reach
            // PrepareWidget.
            _subscriptions.Add(_eventBusService.Subscribe<GetWidgetRequest>("Widgets",
                "GetWidgetContent", PrepareWidget,
                p => p.WidgetTypes.Contains(WidgetType.SlotoHeroes)));

            // Both removal events share one handler, so either source tears down the same widget.
            _subscriptions.Add(_eventBusService.SubscribeSimple("Widgets",
                "WidgetContentReleased", RemoveWidget));

            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SlotoHeroes",
                "RemoveSlotoHeroesWidget", RemoveWidget));
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// Being async void, this cannot be awaited by the bus, and any exception escaping it is
        /// not returned to the publisher.
        /// </summary>
        private async void PrepareWidget(GetWidgetRequest request)
        {
            Log.Info(LogCategory.Feature | LogCategory.Init, "PrepareWidget");

            SlotoHeroesInitDto initDto = _slotoHeroesService.GetInitDataFromCache();
            // The empty default makes a missing cache ignore every request. For example, if
            // initDto is null, machines stays empty, Contains returns false and the method
            // returns.
            int[] machines = new int[0];
            if (initDto != null)
            {
                machines = initDto.machines;
            }
            
            if (!machines.Contains(request.MachineId))
            {
                return;
            }

            // The download is tied to StopToken, while PrepareFtue uses DisposeToken, so stopping
            // the controller cancels only the asset wait.
            bool resourcesLoaded = await LoadResources(StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            if (!resourcesLoaded)
            {
                Log.Error(LogCategory.Feature | LogCategory.Init, "Can not load SlotoHeroes resources.");
                return;
            }

            SlotoHeroesConfigModel config = await LoadConfig();
            if (!IsControllerAlive)
            {
                return;
            }

            if (config == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Init, "Can not load SlotoHeroes config.");
                return;
            }

            bool isFtueActive = await PrepareFtue();
            if (!IsControllerAlive)
            {
                return;
            }

            // Only one widget is created. A repeated request while it exists skips creation but
            // still republishes the PetBook and store init messages below.
            if (_widgetController == null)
            {
                _widgetController = CreateWidgetController(request, config.WidgetConfig, isFtueActive);
                _widgetController.Start();
            }
        
            InitPetBook(config.PetBookConfig);
            InitStore(config.StoreConfig);
        }

        private void InitPetBook(SlotoHeroesPetBookConfigModel petBookConfig)
        {
            Log.Info(LogCategory.Feature | LogCategory.Init, "Init PetBook.");
            // The PetBook config is built around a fresh PetBookConfigDto; only BookComponents
            // come from the loaded config.
            var bookAndComponents = new PetBookAndComponentsConfig(new PetBookConfigDto());
            bookAndComponents.BookComponents = petBookConfig.GetBookComponents();
            _eventBusService.SerializeAndPublish("BRITEVEX.PetBook", "InitializePetBookByConfig", bookAndComponents);
        }
        
        private void InitStore(SlotoHeroesStoreConfigModel storeConfig)
        {
            Log.Info(LogCategory.Feature | LogCategory.Init, "Init InGameStore.");
            InGameStoreInitDto dto = new InGameStoreInitDto();
            dto.AssetsTag = storeConfig.PetStoreResourceTag;
            dto.StoreId = storeConfig.PetStoreId;
            _eventBusService.SerializeAndPublish("BRITEVEX.InGameStore", "InitInGameStore", dto);
        }

        private async Task<bool> LoadResources(CancellationToken token)
        {
            return await _assetsHandler.RequestAndWait("slotoheroes", token);
        }

        private async Task<SlotoHeroesConfigModel> LoadConfig()
        {
            // The try covers both reading and parsing. A missing file, or a parse failure, is
            // logged here and turned into null, which PrepareWidget treats as failure.
            try
            {
                string configText = await LoadConfigText(ConfigFilePath);
                var builder = new SlotoHeroesConfigBuilder();
                return builder.Build(configText);
            }
            catch (Exception exc)
            {
                Log.Error(LogCategory.Feature | LogCategory.Init | LogCategory.Resources,
                    $"Can not parse config file at path {ConfigFilePath}.",
                    exc);
            }

            return null;
        }

        private async Task<string> LoadConfigText(string path)
        {
            using (var stream = _resourceFactory.OpenStream(path))
            {
                // A null stream is turned into an exception so that it goes through the same catch
                // and log in LoadConfig.
                if (stream == null)
                {
                    throw new FileNotFoundException("Config file wasn't found.");
                }

                using (var reader = new StreamReader(stream))
                {
                    return await reader.ReadToEndAsync();
                }
            }
        }

        private async Task<bool> PrepareFtue()
        {
            // The bool from Setup is passed on to the widget controller as isFtueActive.
            return await _tutorialHandler.Setup(
                new[]{ "slotoheroes_ftue" },
                TutorialStepsDependency.None,
                "slotoheroes_tutorial",
                DisposeToken);
        }

        private SlotoHeroesWidgetController CreateWidgetController(GetWidgetRequest request, SlotoHeroesWidgetConfigModel widgetConfig, bool isFtueActive)
        {
            Log.Info(LogCategory.Feature | LogCategory.Create, "Create SlotoHeroes widget.");
            // The widget gets the request's view context, and WithData supplies the registrator,
            // the widget section of the config and the FTUE flag before Build.
            return _controllerContext.CreateEx<SlotoHeroesWidgetController>()
                .WithContext(request.ViewContext)
                .Set(c => c.WithData(request.WidgetRegistrator, widgetConfig, isFtueActive))
                .Build();
        }

        private void RemoveWidget()
        {
            Log.Info(LogCategory.Feature | LogCategory.Dispose, "RemoveWidget");
            // Removal is handed to _threadEnvironment.Marshal instead of running inline in the bus
            // callback.
            _threadEnvironment.Marshal(RemoveWidgetController);
        }

        private void RemoveWidgetController()
        {
            // The null check makes repeated removals no-ops. Clearing the field lets a later
            // PrepareWidget create a new widget.
            if (_widgetController != null)
            {
                Log.Info(LogCategory.Feature | LogCategory.Delete, "Remove SlotoHeroes widget.");
                // The widget is removed from its registrator before the controller is disposed.
                _widgetController.RemoveWidget();
                _widgetController.Dispose();
                _widgetController = null;
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // On dispose, the widget is removed directly, not through Marshal, and before the
            // subscriptions are released.
            RemoveWidgetController();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
