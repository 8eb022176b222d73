// The clan arena (the clans feature's arena controller, which its commands open with ClanArenaInputParams): runs the
// flow its input names as a child controller (regular: the lobby or the welcome popup; invite: a clan the player was
// invited to; quick join; search: the clan search popup), handing the flow its data, and completes when the flow does.
using System.Threading.Tasks;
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
            await RunFlow();
            if (IsControllerAlive)
                Complete(Unit.Nothing);
        }

        private Task RunFlow()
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

        private Task RunFlow<TFlow>() where TFlow : ControllerWithResultBase<ClanControllerResult>
        {
            return this.CreateAndAddController<TFlow, ClanControllerResult>(_controllerFactory, OverlayFactory,
                factory => factory.CreateEx<TFlow>(_inputParams.FlowData));
        }
    }
}
