// The "create a clan" flow (BRITEVEX.Clans.Arena.ClanCreating.Controller.ClanCreatingFlowController, which 123's welcome
// popup runs): the creation popup (ClanCreatingController), then, once the clan is made, the "great" screen that shows
// it (ClanGreatScreenController). Created when the clan was made, Closed when the player left the popup.
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.ClanGreatScreen;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.ClanCreating.Controller
{
    public class ClanCreatingFlowController : UIControllerWithResultBase<ClanControllerResult>
    {
        private readonly IControllerFactory _controllerFactory;

        public ClanCreatingFlowController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IControllerFactory controllerFactory)
            : base(uiFactory, overlayFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            var created = await this.CreateAndAddController<ClanCreatingController, ClanEditableModel>(_controllerFactory, OverlayFactory);
            if (!IsControllerAlive)
                return;
            if (!created.IsCompleted)
            {
                Complete(ClanControllerResult.Closed);
                return;
            }
            await this.CreateAndAddController<ClanGreatScreenController, Unit>(_controllerFactory, OverlayFactory,
                screen => screen.ClanModel = created.Result);
            if (IsControllerAlive)
                Complete(ClanControllerResult.Created);
        }
    }
}
