/*
 * Answers two event bus requests. OpenRoomWithResult runs a room flow through one launch
 * controller, which is kept between requests, and returns the closing result with a machine id.
 * SocialLiftStateRequest reports whether a flow is active. The flow ends when the launch
 * controller's choice task completes. The launch controller is removed on a CloseSocialLift choice
 * or when it raises ClosingInitialized, and either way SocialLiftClosed is published.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request;
using EventBus.Request.Subscribe;
using Monosyne.Ext;
using Monosyne.Src.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SocialLift.Contracts;
using BRITEVEX.SocialLift.Model;

namespace BRITEVEX.SocialLift.Controller
{
    public class SocialLiftRootController : ControllerBase
    {
        private static readonly XLog.Logger Log =
            XLog.LogManager.Default.GetLogger($"{nameof(SocialLiftRootController)}");

        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Kept after a flow that ends in a non-closing choice, so the next open request reuses it
        /// along with its connection.
        /// </summary>
        private SocialLiftLaunchController _launchController;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Set to true when a request starts. HandleRoomClosing then keeps it true only for results
        /// other than None and CloseSocialLift.
        /// </summary>
        private bool _isSocialLiftActive;

        public SocialLiftRootController(IControllerFactory controllerFactory,
                                        IEventBusService eventBusService)
        {
            _controllerFactory = controllerFactory;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeRequest<SocialLiftOpenRoomDto, SocialLiftRoomClosedDto>(
                                   "BRITEVEX.SocialLift", "OpenRoomWithResult",
                                   ShowRoomHandler));
            _subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, SocialLiftStateDto>(
                                    "BRITEVEX.SocialLift", "SocialLiftStateRequest",
                                    SocialLiftStateHandler));
        }

        /// <summary>
        /// Answers at once with the current flag, without waiting for any running room flow.
        /// </summary>
        private Task<SocialLiftStateDto> SocialLiftStateHandler(UnitSerializable unitSerializable, CancellationTokenSource token)
        {
            return Task.FromResult(new SocialLiftStateDto
            {
                IsActive = _isSocialLiftActive,
            });
        }

        private async Task<SocialLiftRoomClosedDto> ShowRoomHandler(SocialLiftOpenRoomDto openRoomDto, CancellationTokenSource token)
        {
            _isSocialLiftActive = true;
            Guard.EnsureThread(Guard.ThreadType.Game);
            Log.Info(LogCategory.Feature, $"Start room flow in root");
            var parsedLaunchSource = SocialLiftLaunchSourceConverter.ConvertToEnum(openRoomDto.LaunchSource);

            if (parsedLaunchSource == SocialLiftLaunchSource.None)
            {
                Log.Error(LogCategory.Feature, $"Launch source: {openRoomDto.LaunchSource} is incorrect!");
                var invalidSourceResult = HandleRoomClosing(SocialLiftRoomUserChoice.Unknown, openRoomDto.MachineId);
                _isSocialLiftActive = false;
                return invalidSourceResult;
            }

            // A reused controller keeps the MachineId it was created with. For example, a flow
            // opened for machine 5 that returns PlayMachineGame, then reopened with MachineId 7,
            // still reports 5 in its result.
            if (_launchController == null)
            {
                CreateAndAddLaunchController(parsedLaunchSource, openRoomDto.MachineId);
            }

            // InitRoom is not awaited: it can close this controller,
            // while the flow continues here via the user choice task.
            _launchController.InitRoom(openRoomDto, token);

            var userChoice = await _launchController.GetUserChoice();

            // ClosingInitialized can remove the launch controller while the choice is pending,
            // which sets the field to null, so the field is checked again after the await.
            if (!IsControllerAlive || _launchController == null)
            {
                Log.Error(LogCategory.Feature, $"_launchController is null");
                var noControllerResult = HandleRoomClosing(SocialLiftRoomUserChoice.Unknown, openRoomDto.MachineId);
                _isSocialLiftActive = false;
                return noControllerResult;
            }
            
            var machineId = _launchController.MachineId;

            if (userChoice.Result == SocialLiftCharacterResult.CloseSocialLift)
            {
                // Only a CloseSocialLift choice removes the launch controller. Other choices leave
                // it in place for the next request.
                CloseLaunchController();
            }

            Log.Info(LogCategory.Feature, $"Finish room flow in root with choice:{userChoice.Result}");
            return HandleRoomClosing(userChoice, machineId);
        }

        private void CreateAndAddLaunchController(SocialLiftLaunchSource launchSource, int machineId)
        {
            SocialLiftLaunchControllerParameters parameters =
                new SocialLiftLaunchControllerParameters(launchSource);

            _launchController = _controllerFactory.CreateEx<SocialLiftLaunchController>(parameters)
                                                  .Build();
            // The launch controller's view context ends with this root's StopToken.
            _launchController.SetViewContext(ViewContext.CreateChild(StopToken));
            _launchController.MachineId = machineId;
            _launchController.ClosingInitialized += OnClosingInitialized;
            AddController(_launchController);
        }

        private void OnClosingInitialized()
        {
            CloseLaunchController();
        }

        private SocialLiftRoomClosedDto HandleRoomClosing(SocialLiftRoomUserChoice userChoice, int machineId)
        {
            // For example, a PlayMachineGame result keeps IsActive true after the request returns,
            // while CloseSocialLift makes it false.
            _isSocialLiftActive = userChoice.Result != SocialLiftCharacterResult.None &&
                                  userChoice.Result != SocialLiftCharacterResult.CloseSocialLift;
            return new SocialLiftRoomClosedDto
            {
                Result = (int) userChoice.Result,
                MachineId = machineId
            };
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        private void CloseLaunchController()
        {
            // A second close finds the field already null, so SocialLiftClosed is published only
            // once per launch controller.
            if (_launchController != null)
            {
                RemoveController(_launchController);
                Unsubscribe();
                _eventBusService.PublishSimple(
                    "BRITEVEX.SocialLift", "SocialLiftClosed");
            }
        }

        private void Unsubscribe()
        {
            if (_launchController != null)
            {
                // Detaching the handler and clearing the field together is what lets a later
                // request build a fresh launch controller.
                _launchController.ClosingInitialized -= OnClosingInitialized;
                _launchController = null;
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            Unsubscribe();
        }
    }
}
