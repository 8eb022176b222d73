/*
 * Waits for bonus game start requests on the event bus and turns each into an
 * Episodes2BoosterBonusUiController child that carries the received BonusGameData. The
 * subscription is made in OnInitialize and released in OnStop. The child is built asynchronously,
 * so the handler checks whether this controller is still alive before attaching it, and OnDispose
 * detaches whatever child is held.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using XLog;

namespace BRITEVEX.BoosterBonusEpisodes2.Controllers
{
    public class Episodes2BoosterBonusRootController : ControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("Episodes2BoosterBonusRootController");
        
        private readonly EventBus.IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private Episodes2BoosterBonusUiController _uiController;
        /// <summary>
        /// Holds every event bus subscription so OnStop can dispose them together.
        /// </summary>
        private List<IDisposable> _subscriptions = new List<IDisposable>();

        public Episodes2BoosterBonusRootController(EventBus.IEventBusService eventBusService,
            IControllerFactory controllerFactory)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                "Episodes2FeatureBonusGame",
                "StartBonusGameRequest",
                OnBonusGameDataReceived));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
            if (_uiController != null)
            {
                RemoveController(_uiController);
            }
        }

        private async void OnBonusGameDataReceived(BonusGameData bonusGameData)
        {
            Logger.Log(LogLevel.Debug, "Received bonus game data " + bonusGameData.Guid);
            // InitData is applied through Set before BuildAsync, so the UI controller already has
            // its launch mode when it initializes.
            _uiController = await _controllerFactory.CreateEx<Episodes2BoosterBonusUiController>()
                .Set(c => c.InitData(bonusGameData))
                .WithContext(ViewContext)
                .BuildAsync();
            
            // The await above can finish after this controller has been stopped or disposed; a
            // child attached then would have no live parent, so it is disposed and the field
            // cleared instead.
            if (IsControllerAlive)
            {
                AddController(_uiController);
            }
            else
            {
                _uiController.Dispose();
                _uiController = null;
            }
        }
    }
}
