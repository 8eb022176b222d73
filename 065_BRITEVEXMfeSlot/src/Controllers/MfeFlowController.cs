/*
 * Runs one MFE slot session from a socket payload to its end. InitData must be called before the
 * controller starts; OnStart then subscribes to event-bus topics and, if data was set, fetches the
 * machine, builds a game icon model and adds a download controller. When the download completes,
 * the flow ends at once if _isCollectedFromGcp is set; otherwise the service is asked for a slot,
 * and either a launch controller is added or the flow ends. Disposal releases the subscriptions
 * and removes any child controller that was created.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using SF.Common.Controllers.Infra;
using Monosyne.Ext;
using CasinoUtils;
using EventBus;
using EventBus.Extensions;
// using Events; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MfeSlot.Api.Models;
using BRITEVEX.MfeSlot.Api.Requests;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using BRITEVEX.MfeSlot.Dto;
using BRITEVEX.MfeSlot.Service;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.MfeSlot.Controllers
{
    public class MfeFlowController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IGamesProvider _gamesProvider;
        private readonly IMfeSlotService _mfeSlotService;
        private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
        private readonly IFeatureProvider _featureProvider;
        private readonly IEventBusService _eventBusService;
        private readonly IGameSession _gameSession;
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(MfeFlowController));
        private readonly List<IDisposable> _subscriptions;

        //Data
        private MfeSlotSocketDto _initialData;
        /// <summary>
        /// Child controllers are created only when their stage is reached, so OnDispose removes
        /// whichever are non-null.
        /// </summary>
        private MfeSlotLaunchGameController _gameLaunchController;
        private MfeSlotDownloadController _downloadController;
        private GameIconViewModel _gameIconViewModel;
        /// <summary>
        /// Set by InitData; when true, a finished download completes the flow without requesting a
        /// slot.
        /// </summary>
        private bool _isCollectedFromGcp;
        private GameLaunchSource _launchSource;
        private string _launchSourceAdditionalId;

        public MfeFlowController(IControllerFactory controllerFactory,
                        IMfeSlotService mfeSlotService,
                        IGamesProvider gamesProvider,
                        IGameIconViewModelBuilder gameIconViewModelBuilder,
                        IFeatureProvider featureProvider,
                        IGameSession gameSession,
                        IEventBusService eventBusService)
        {
            _controllerFactory = controllerFactory;
            _mfeSlotService = mfeSlotService;
            _gamesProvider = gamesProvider;
            _gameIconViewModelBuilder = gameIconViewModelBuilder;
            _featureProvider = featureProvider;
            _gameSession = gameSession;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Stores the payload and launch context only once: a second call is logged as an error and
        /// ignored, so the first values are kept. It must run before OnStart, which otherwise logs
        /// an error and does nothing.
        /// </summary>
        public void InitData(MfeSlotSocketDto data, bool isCollectedFromGcp, GameLaunchSource launchSource,
            string launchSourceAdditionalId = "")
        {
            if (_initialData == null)
            {
                _initialData = data;
                _isCollectedFromGcp = isCollectedFromGcp;
                _launchSource = launchSource;
                _launchSourceAdditionalId = launchSourceAdditionalId;
            }
            else
            {
                Logger.Error("Initial data already initialized");
            }
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Subscriptions are added before the payload check, so a close request still ends the
            // flow even when no payload was set.
            InitSubscriptions();

            if (_initialData != null)
            {
                StartValidationFlow();
            }
            else
            {
                Logger.Error("Initial data not initialized");
            }
        }

        private void InitSubscriptions()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple("MfeSlotFlow", "MfeSlotDownloadComplete", OnDownloadComplete));
            _subscriptions.Add(_eventBusService.SubscribeSimple("MfeSlotFlow", "MfeSlotDownloadInterrupted", OnDownloadInterrupted));
            // An app-update requirement is handled like an interrupted download and publishes
            // FlowInterrupted.
            _subscriptions.Add(_eventBusService.SubscribeSimple("MfeSlotFlow", "AppUpdateRequired", OnDownloadInterrupted));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.MfeSlot", "MfeSlotCloseRequest", CompleteFlow));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.MfeSlot", "MfeSpinSessionComplete", OnSpinSessionComplete));
        }

        private void OnSpinSessionComplete()
        {
            // Reports SpinningFinished for the same payload; the returned status model is not
            // used.
            _mfeSlotService.SendMfeStatus(_initialData, MfeSlotStatus.SpinningFinished);
        }

        private void OnDownloadInterrupted()
        {
            _eventBusService.PublishSimple("MfeSlotFlow", "FlowInterrupted");
        }

        /// <summary>
        /// async void handler: the event-bus call returns at the first await, and the rest runs
        /// when the slot request finishes.
        /// </summary>
        private async void OnDownloadComplete()
        {
            if (_isCollectedFromGcp)
            {
                CompleteFlow();
                return;
            }

            var canPlayMfeSlot = await CanPlayMfeSlot();
            // The controller may have been disposed while the request was pending; in that case
            // nothing more is done.
            if (!IsControllerAlive) { return; }

            if (canPlayMfeSlot)
            {
                PlayMfe();
            }
            else
            {
                CompleteFlow();
            }
        }

        private void PlayMfe()
        {
            ExtensionLaunchGameSource.AddItemInLaunchStack
                (_gameIconViewModel.GameModel.LaunchSource, _launchSource, _launchSourceAdditionalId);

            // The launch controller gets the same game icon model and this controller's view
            // context, and it is added as a child so OnDispose can remove it.
            _gameLaunchController = _controllerFactory.CreateEx<MfeSlotLaunchGameController>()
                .Set((MfeSlotLaunchGameController c) =>
                {
                    c.InitData(_gameIconViewModel);
                })
                .WithContext(ViewContext)
                .Build();
            AddController(_gameLaunchController);
        }

        //true if we could allocate mfe slot
        private async Task<bool> CanPlayMfeSlot()
        {
            // Sends Requested for this payload; the status in the reply decides whether play can
            // start.
            var mfeSlotModel = await    _mfeSlotService.SendMfeStatus(_initialData, MfeSlotStatus.Requested);
            // A null reply, which the service returns when the API call yields nothing, is treated
            // as CannotPlay.
            if (mfeSlotModel == null)
            {
                mfeSlotModel = new MfeStatusModel(new MfeStatusDtoModel()
                {
                    SlotStatus = MfeSlotStatus.CannotPlay.ToString()
                    
                });
            }
            // Only CanPlay returns true; any other status, such as CannotPlay from the null case,
            // makes OnDownloadComplete end the flow.
            return mfeSlotModel.SlotStatus == MfeSlotStatus.CanPlay;
        }

        private async void StartValidationFlow()
        {
            // When the machine fetch fails, UpdateMfeMachine has already completed the flow, so
            // no download controller is built.
            await UpdateMfeMachine();
            // Stops if the controller was disposed during the fetch or if no game model was built.
            if (!IsControllerAlive || _gameIconViewModel == null) { return; }

            _downloadController = _controllerFactory.CreateEx<MfeSlotDownloadController>()
                .Set((MfeSlotDownloadController c) =>
                {
                    c.InitData(_gameIconViewModel);
                })
                .Build();
            AddController(_downloadController);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Clearing the payload lets a later InitData call on this instance store new data,
            // because InitData stores only when this field is null.
            _initialData = null;
            _subscriptions.DisposeAll();
            if (_downloadController != null)
            {
                RemoveController(_downloadController);
            }

            if (_gameLaunchController != null)
            {
                RemoveController(_gameLaunchController);
            }
        }

        private async Task UpdateMfeMachine()
        {
            // The service also stores the fetched machine in the games repository before returning
            // it.
            var machine = await _mfeSlotService.UpdateMfeMachines(_initialData.MachineId, _gamesProvider.GamesRepository);
            if (!IsControllerAlive) { return; }

            // A failed fetch logs the machine id and publishes completion, which leaves
            // _gameIconViewModel null so StartValidationFlow stops.
            if (machine == null)
            {
                Logger.Error($"MfeSlotService cannot retrieve data for machine {_initialData.MachineId}");
                CompleteFlow();
                return;
            }

            var gameModel = GameModelByMachineModel(machine);
            // Marks the built model as an MFE slot before wrapping it in the icon view model that
            // both child controllers receive.
            gameModel.IsMfeSlot = true;
            _gameIconViewModel = new GameIconViewModel() { GameModel = gameModel };
        }

        //building simple game model
        private GameModel GameModelByMachineModel(MachineModel machineModel)
        {
            return _gameIconViewModelBuilder.BuildArenaModel(machineModel, _featureProvider, 1, _gameSession.LoginMode, "MFE");
        }

        private void CompleteFlow()
        {
            _eventBusService.PublishSimple("MfeSlotFlow", "MfeSlotFlowCompleted");
        }
    }
}
