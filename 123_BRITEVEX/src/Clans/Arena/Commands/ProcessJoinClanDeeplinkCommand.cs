/*
 * Handles a join-clan deeplink delivered over the event bus by opening the clan arena in its
 * invite flow for the linked clan. An unsuitable client version takes priority and shows the
 * update popup instead. Otherwise the carried controller must still be alive and the clans feature
 * enabled. The arena is then added as a child controller in a new child view context, with invite
 * flow data holding the clan id.
 */
using System.Threading.Tasks;
using Core.Controllers.Infra;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Commands.Params;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.Params;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class ProcessJoinClanDeeplinkCommand : EventBusCommand<JoinClanDeeplinkParams>
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IClanConfig _clanConfig;

        public ProcessJoinClanDeeplinkCommand(ResponseWithTopic responseWithTopic,
            IEventBusService busService, IControllerFactory controllerFactory,
            IOverlayFactory overlayFactory, IClanConfig clanConfig) : base(responseWithTopic, busService)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _clanConfig = clanConfig;
        }

        protected override async Task ProcessCommand(JoinClanDeeplinkParams param)
        {
            // The version check comes first, so the update popup is shown even when the feature is
            // disabled or the controller is no longer alive.
            if (_clanConfig.IsUnsuitableClientVersion)
            {
                await param.Controller.CreateAndAddController<UpdateClientVersionPopupController, Monosyne.Unit>(
                    _controllerFactory, _overlayFactory);

                return;
            }
            
            // A stopped controller or a disabled feature drops the deeplink without showing
            // anything.
            if (!IsControllerAlive(param.Controller) || !_clanConfig.IsFeatureClansEnabled) return;

            // The arena gets its own child of the controller's view context rather than the
            // controller's context itself.
            var viewContext = param.Controller.ViewContext.CreateChild();

            await param.Controller.CreateAndAddController<ClansArenaController, Monosyne.Unit>(
                _controllerFactory, _overlayFactory, ca =>
                    ca.CreateEx<ClansArenaController>(new ClanArenaInputParams(
                        ArenaFlowType.Invite, new ArenaInviteFlowData(param.ClanId))),
                viewContext: viewContext);
        }

        /// <summary>
        /// Alive means Starting or Started and not yet asked to stop; any other state, or a
        /// cancelled stop token, returns false.
        /// </summary>
        private bool IsControllerAlive(ControllerBase controller)
        {
            if (!(controller.State == ControllerState.Starting || controller.State == ControllerState.Started))
                return false;

            return !controller.StopToken.IsCancellationRequested;
        }
    }
}
