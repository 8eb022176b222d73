// The clan arena (the clans feature's arena controller, which its commands open with ClanArenaInputParams): runs the
// flow its input names as a child controller (regular: the lobby or the welcome popup; invite: a clan the player was
// invited to; quick join; search: the clan search popup), handing the flow its data. A flow that ends asking for the
// search or the quick join (the welcome popup's and the lobby's buttons) is followed by that flow; the arena completes
// when the last flow does.
using System.Threading.Tasks;
using Core;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.ClanSearching.Controller;
using BRITEVEX.Clans.Arena.Controller.Params;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class ClansArenaController : UIControllerWithResultBase<Unit>
    {
        private readonly ClanArenaInputParams _inputParams;
        private readonly IControllerFactory _controllerFactory;

        public ClansArenaController(ClanArenaInputParams inputParams, IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory)
            : base(uiFactory, overlayFactory)
        {
            _inputParams = inputParams;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            var result = await RunFlow();
            while (IsControllerAlive && result.IsCompleted &&
                   (result.Result == ClanControllerResult.RequestedToQuickJoin || result.Result == ClanControllerResult.RequestedToFind))
            {
                result = result.Result == ClanControllerResult.RequestedToQuickJoin
                    ? await RunFlow<ArenaQuickJoinFlowController>()
                    : await RunFlow<ClanSearchingPopupController>();
            }
            if (IsControllerAlive)
                Complete(Unit.Nothing);
        }

        private Task<OperationResult<ClanControllerResult>> RunFlow()
        {
            switch (_inputParams.FlowType)
            {
                case ArenaFlowType.Invite:
                    return RunFlow<ArenaInviteFlowController>();
                case ArenaFlowType.QuickJoin:
                    return RunFlow<ArenaQuickJoinFlowController>();
                case ArenaFlowType.Search:
                    return RunFlow<ClanSearchingPopupController>();
                default:
                    return RunFlow<ArenaRegularFlowController>();
            }
        }

        private Task<OperationResult<ClanControllerResult>> RunFlow<TFlow>() where TFlow : ControllerWithResultBase<ClanControllerResult>
        {
            return this.CreateAndAddController<TFlow, ClanControllerResult>(_controllerFactory, OverlayFactory,
                factory => factory.CreateEx<TFlow>(_inputParams.FlowData));
        }
    }
}
