/*
 * Decides when and where a social bonus starts. Room and slot events set the location to social
 * room, slot or undefined, and room state events keep a roster of users by id. Each step event is
 * ignored if a flow is running, the location is undefined, or in a slot the session user is not in
 * the team. Otherwise it builds start params, loads assets behind an overlay and runs a
 * FlowLifecycleController until it ends. DisposeStartParams and OnFlowLifecycleCanceled reset the
 * per-run fields so a later step event can start a new flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Contracts;
using BRITEVEX.SocialBonus.Registration;
using XLog;

namespace BRITEVEX.SocialBonus.Controller
{
    public class SocialBonusGameRootController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialBonusGameRootController));
        /// <summary>
        /// Id given to each game container this controller creates.
        /// </summary>
        private const string ContainerId = "SocialBonusGameContainer";

        private readonly List<IDisposable> _eventSubscriptions = new List<IDisposable>();
        private readonly IEventBusService _eventBusService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly SocialBonusGameActivator _socialBonusGameActivator;
        private readonly IControllerFactory _controllerFactory;
        private readonly IGameSession _gameSession;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// Team members of the current run, resolved from _currentUsers and cleared on every reset.
        /// </summary>
        private readonly List<SocialLiftUserDto> _socialLifBonusUsers = new List<SocialLiftUserDto>();
        /// <summary>
        /// Latest room roster keyed by user id, rebuilt on each room state event.
        /// </summary>
        private readonly Dictionary<string, SocialLiftUserDto> _currentUsers = new Dictionary<string, SocialLiftUserDto>();
        /// <summary>
        /// One source for the controller's lifetime, shared by asset loading and every lifecycle
        /// run.
        /// </summary>
        private readonly CancellationTokenSource _flowLifecycleTokenSource = new CancellationTokenSource();

        private FlowControllerStartParams _startParams;
        /// <summary>
        /// Written only by the room and slot event handlers subscribed in OnInitialize.
        /// </summary>
        private SocialBonusLocation _socialBonusLocation;
        /// <summary>
        /// Latest step payload, handed to FlowLifecycleController through SetStartData.
        /// </summary>
        private SocialBonusStepData _bonusStartData;
        /// <summary>
        /// Blocks a second flow while one is loading assets or running.
        /// </summary>
        private bool _isGameFlowStarted;
        private SocialBonusGameStateController _stateController;

        public SocialBonusGameRootController(IUIFactory uiFactory, 
            IEventBusService eventBusService, 
            SocialBonusGameActivator socialBonusGameActivator, 
            IRemoteAssetsHandler remoteAssetsHandler,
            IOverlayFactory overlayFactory,
            IDynamicConfig dynamicConfig,
            IControllerFactory controllerFactory,
            IGameSession gameSession,
            IObservableViewContext observableViewContext
            )
            : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _socialBonusGameActivator = socialBonusGameActivator;
            _remoteAssetsHandler = remoteAssetsHandler;
            _overlayFactory = overlayFactory;
            _dynamicConfig = dynamicConfig;
            _controllerFactory = controllerFactory;
            _gameSession = gameSession;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
            _eventSubscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialLiftRoomStateDto>("BRITEVEX.SocialLift", "SocialLiftRoomState", OnSocialRoomStateChanged));            
            _eventSubscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomOpened", () =>
            {
                _socialBonusLocation = SocialBonusLocation.SocialRoom;
            }));
            _eventSubscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusStepData>("BRITEVEX.SocialBonus", "SocialBonusStep", (data) => OnSocialBonusPlay(data)));
            _eventSubscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomClosed", () =>
            {
                _socialBonusLocation = SocialBonusLocation.Undefined;
            }));
            // The slot id is not used; any SlotReady event sets the location to slot.
            _eventSubscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", (id) =>
            {
                _socialBonusLocation = SocialBonusLocation.Slot;
            }));
            _eventSubscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", () =>
            {
                _socialBonusLocation = SocialBonusLocation.Undefined;
            }));

            // Cancelling the token resets flow state. The same token also aborts asset loading
            // and the lifecycle.
            _flowLifecycleTokenSource.Token.Register(OnFlowLifecycleCanceled);
            
            _stateController = _controllerFactory.CreateEx<SocialBonusGameStateController>(_eventBusService).Build();
            AddController(_stateController);
        }

        /// <summary>
        /// Trace: in a slot with team ["a","b"] and session user "b", the team check passes, roster
        /// entries for "a" and "b" are collected, params are built, the flag is set, assets load,
        /// the lifecycle runs and state is reset. With session user "c" it returns after only
        /// storing the step.
        /// </summary>
        private async Task OnSocialBonusPlay(SocialBonusStepData stepData)
        {
            // Stored even when the step is ignored, so the latest step is always the one handed to
            // a starting lifecycle.
            _bonusStartData = stepData;
            if (_isGameFlowStarted || _socialBonusLocation == SocialBonusLocation.Undefined)
            {
                return;
            }

            // Returns without starting when the session user is not in the team.
            if (_socialBonusLocation == SocialBonusLocation.Slot && !CanStartFlowInSlot(stepData.PlayingUsers))
            {
                return;
            }

            DefinePlayingUsers(stepData.PlayingUsers);
            _startParams = GetStartParams(stepData.Type);
            if (_startParams == null)
            {
                // Clears the users DefinePlayingUsers just collected and the other per-run state.
                OnFlowLifecycleCanceled();
                return;
            }

            // Set before the asset await, so step events arriving during the download are ignored
            // for starting, though each still overwrites _bonusStartData.
            _isGameFlowStarted = true;
            var resourcesLoaded = await RequestResources(_startParams.Configuration);
            if (!resourcesLoaded)
            {
                // Disposes the container made in GetStartParams, which in a social room is already
                // attached to the holder node.
                _startParams.GameContainer.DisposeIfNotNull();
                DisposeStartParams();
                return;
            }

            try
            {
                // The finally resets state whether the lifecycle completes, fails or throws.
                await StartLifecycle(_startParams);
            }
            finally
            {
                DisposeStartParams();    
            }
        }

        private void DisposeStartParams()
        {
            // Disposes the configuration resolved for this run, then clears the per-run fields.
            _startParams.Configuration.Dispose();
            _bonusStartData = null;
            _startParams = null;
            _isGameFlowStarted = false;
            _socialLifBonusUsers.Clear();
        }

        private Task StartLifecycle(FlowControllerStartParams startParams)
        {
            // In a slot the lifecycle uses the current view context itself; elsewhere it gets a
            // child context.
            var startViewContext = _socialBonusLocation == SocialBonusLocation.Slot ? 
                _observableViewContext.ViewContext : 
                _observableViewContext.ViewContext.CreateChild(CancellationToken.None);
            
            // SetStartData gets _bonusStartData, the newest step, which can be later than the one
            // that triggered this start if steps arrived during the asset download.
            return this.CreateAndAddController<FlowLifecycleController, FlowControllerStartParams, Unit>(
                _controllerFactory,
                _overlayFactory,
                startParams,
                x => { x.SetStartData(_bonusStartData, startParams); },
                context : startViewContext,
                cancellationToken : _flowLifecycleTokenSource.Token);
        }

        private bool CanStartFlowInSlot(string[] team)
        {
            // With team ["a","b"] and session user "b" this returns true, and with "c" it returns
            // false.
            return _socialBonusLocation == SocialBonusLocation.Slot && team.Contains(_gameSession.UserId);
        }

        /// <summary>
        /// Social room configurations are resolved under the type with "SocialRoom" appended, so
        /// type "X" resolves "XSocialRoom", while slot starts use "X" itself.
        /// </summary>
        private FlowControllerStartParams GetStartParams(string gameType)
        {
            var startParams = new FlowControllerStartParams();
            if (_socialBonusLocation == SocialBonusLocation.SocialRoom)
            {
                startParams.Configuration = _socialBonusGameActivator.Activator(gameType + "SocialRoom");
                // Breadth-first search for the holder node. Without one, the step is skipped and
                // the flow state is reset.
                var holderNode = Canvas.BfSearch<AbstractNode>(startParams.Configuration.HolderId) as ContainerNode;
                if (holderNode == null)
                {
                    Log.Debug("No suitable holder found. Social bonus start skipped to next server play event");
                    startParams.Configuration.Dispose();
                    return null;
                }
                startParams.GameContainer = new ContainerNode(Canvas.Game)
                {
                    Id = ContainerId,
                };
                holderNode.AddChild(startParams.GameContainer);
                // Social rooms get no user panel, because the flow controller checks PlayingUsers
                // for null.
                startParams.PlayingUsers = null;
            }
            else
            {
                startParams.Configuration = _socialBonusGameActivator.Activator(gameType);
                // The slot container is not attached to anything here; FlowLifecycleController
                // shows it through the slot showing behavior.
                startParams.GameContainer = new ContainerNode(Canvas.Game)
                {
                    Id = ContainerId,
                };
                // Copies the users collected by DefinePlayingUsers, so later clears do not change
                // this array.
                startParams.PlayingUsers = _socialLifBonusUsers.ToArray();
            }
            return startParams;
        }

        private void OnSocialRoomStateChanged(SocialLiftRoomStateDto socialLiftRoomStateDto)
        {
            _currentUsers.Clear();
            // If the payload repeats a user id, the last entry wins.
            foreach (var user in socialLiftRoomStateDto.users)
            {
                _currentUsers[user.userId] = user;
            }
        }

        private void DefinePlayingUsers(string[] team)
        {
            // Team ids missing from the latest roster are skipped, so the result can be shorter
            // than the team.
            foreach (var userId in team)
            {
                if (_currentUsers.ContainsKey(userId))
                {
                    _socialLifBonusUsers.Add(_currentUsers[userId]);
                }
            }
        }

        private async Task<bool> RequestResources(ISocialBonusConfiguration gameConfiguration)
        {
            // The overlay is disposed when the using block exits, on success, failure or
            // exception.
            using (_overlayFactory.Show(ViewContext))
            {
                bool resourcesLoaded = await _remoteAssetsHandler.RequestAndWait(gameConfiguration.AssetsTag,
                    _flowLifecycleTokenSource.Token,
                    _dynamicConfig.Get<int>("external_game:default_download_timeout_sec"));
                if (!resourcesLoaded)
                {
                    Log.Error($"No resources loaded for tag {gameConfiguration.AssetsTag}");
                    _eventBusService.PublishSimple("BRITEVEX.SocialBonus", "SocialBonusStartFailed");
                    return false;
                }

                return true;
            }
        }
        
        /// <summary>
        /// Runs on token cancellation, and is also called directly when no holder node is found;
        /// the null-conditional covers the case of no active run.
        /// </summary>
        private void OnFlowLifecycleCanceled()
        {
            _startParams?.GameContainer.DisposeIfNotNull();
            _startParams = null;
            _bonusStartData = null;
            _isGameFlowStarted = false;
            _socialLifBonusUsers.Clear();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Stops all event handlers subscribed in OnInitialize.
            _eventSubscriptions.DisposeAll();
        }
    }
}
