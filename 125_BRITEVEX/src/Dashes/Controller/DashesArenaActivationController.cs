/*
 * Handles open-arena requests from the event bus and keeps at most one arena popup running at a
 * time. The request handler is subscribed in OnStart and disposed in OnStop. A request that
 * arrives while an arena is open does not open a second one: it can only switch the open arena to
 * the rewards tab, through the ChangesDashesTab event that DashesArenaController listens to.
 * Otherwise the handler runs DashesArenaController through the controller runner and waits until
 * it finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Contracts;
using BRITEVEX.Ext;

namespace BRITEVEX.Dashes.Controller
{
    public class DashesArenaActivationController : ControllerBase
    {
        private readonly EventBus.IEventBusService _eventBusService;
        private readonly IControllerRunner _controllerRunner;

        private IDisposable _openArenaSubscription;
        /// <summary>
        /// Set before the arena is awaited and cleared in the finally block, so it is true for the
        /// whole time OnOpenArena is awaiting an open arena.
        /// </summary>
        private bool _isArenaShown;

        public DashesArenaActivationController(IEventBusService eventBusService, IControllerRunner controllerRunner)
        {
            _eventBusService = eventBusService;
            _controllerRunner = controllerRunner;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _openArenaSubscription = _eventBusService.SubscribeRequest<OpenDashesArenaDto, UnitSerializable>("BRITEVEX.Dashes", "OpenDashesArena", OnOpenArena);
        }

        private async Task<UnitSerializable> OnOpenArena(OpenDashesArenaDto dto, CancellationTokenSource cts)
        {
            // The DTO carries the deeplink as a number, which is cast to the enum here.
            var deeplink = (DashesDeeplink)dto.Deeplink;
            if (_isArenaShown)
            {
                // While an arena is open, only a Rewards deeplink has any effect; every other
                // value is ignored and the request still completes with Nothing.
                if (deeplink == DashesDeeplink.Rewards)
                {
                    _eventBusService.Publish("BRITEVEX.Dashes", "ChangesDashesTab", (int)DashesTabType.Rewards);
                }
                return UnitSerializable.Nothing;
            }

            _isArenaShown = true;
            try
            {
                // The linked source cancels the arena when either the requester's token or this
                // controller's StopToken is cancelled; the using block disposes the linked source
                // after the arena returns.
                using (var cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, StopToken))
                {
                    await OpenArena(deeplink, cancellationToken.Token);
                }
            }
            finally
            {
                // Reset once the arena finishes, whether it completes, is cancelled or throws.
                _isArenaShown = false;
            }
            return UnitSerializable.Nothing;
        }

        private Task<DashesPopupResult> OpenArena(DashesDeeplink dashesDeeplink, CancellationToken token)
        {
            // The configure callback hands the deeplink to the new DashesArenaController, so
            // SetDeepLink has been called before that controller's data setup reads it.
            return _controllerRunner.Run<DashesArenaController, DashesPopupResult>(this, controller =>
            {
                controller.SetDeepLink(dashesDeeplink);
            }, null, ViewContext, token);
        }

        protected override void OnStop()
        {
            // Disposing the subscription stops OnOpenArena from receiving any further open
            // requests.
            _openArenaSubscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }
    }
}
