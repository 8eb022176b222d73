/*
 * Launches the game given to InitData through a child GameLaunchController and publishes
 * "MfeSlotLaunchComplete" on "MfeSlotFlow" once that controller finishes. OnStart marshals PlayMfe
 * through the thread environment, and without InitData it only logs an error. A failure while
 * creating or running the launch is logged, and no completion event is published.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Threading;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.EventAttributeBuilder;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MfeSlot.UI;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Navigation.Controller;
using BRITEVEX.TextResources;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.View;
using XLog;
using GameIconViewModel = BRITEVEX.Games.API.GameIcon.GameIconViewModel;

namespace BRITEVEX.MfeSlot.Controllers
{
    public class MfeSlotLaunchGameController : UIControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(MfeSlotLaunchGameController));
        
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Kept because the child GameLaunchController is built with this same overlay factory.
        /// </summary>
        private readonly IOverlayFactory _overlayFactory;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly INavigationStack _navigationStack;
        
        /// <summary>
        /// Set by InitData, which must run before OnStart.
        /// </summary>
        private GameIconViewModel _gameIconViewModel;

        public MfeSlotLaunchGameController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IEventBusPublisher eventBusPublisher, IControllerFactory controllerFactory, IThreadEnvironment threadEnvironment, 
            INavigationStack navigationStack)
            : base(uiFactory, overlayFactory)
        {
            _overlayFactory = overlayFactory;
            _eventBusPublisher = eventBusPublisher;
            _controllerFactory = controllerFactory;
            _threadEnvironment = threadEnvironment;
            _navigationStack = navigationStack;
        }
        
        public void InitData(GameIconViewModel gameIconViewModel)
        {
            _gameIconViewModel = gameIconViewModel;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            if (_gameIconViewModel != null)
            {
                // The lambda discards PlayMfe's Task, so PlayMfe's own try/catch is the only
                // handling of its failures.
                _threadEnvironment.MarshalAsync(() => { PlayMfe(); });
            }
            else
            {
                Logger.Error("Initial data not initialized");
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        private async Task PlayMfe()
        {
            try
            {
                // Awaits the child controller until it produces its Unit result. The launch source
                // is MfeSlot, and the additional id is the game id as text, so GameId 1234 becomes
                // "1234".
                await this.CreateAndAddController<GameLaunchController, Unit>(_controllerFactory, _overlayFactory,
                    c =>
                    {
                        c.Game = _gameIconViewModel;
                        c.LaunchSource = GameLaunchSource.MfeSlot;
                        c.LaunchSourceAdditionalId = _gameIconViewModel.GameModel.GameId.ToString();
                    }, viewContext: ViewContext);
                
                // Reached only when the awaited launch returns without throwing.
                _eventBusPublisher.PublishSimple("MfeSlotFlow", "MfeSlotLaunchComplete");
            }
            catch (Exception)
            {
                // Only a fixed message is logged, not the exception, and no flow event follows.
                Logger.Error("Something went wrong during the creation of the GameLaunchController");
            }
        }
    }
}
