using BRITEVEX.Contracts.Slots;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;

namespace BRITEVEX.LeftSideBar
{
    /// <summary>
    /// A machine's left side bar, made for the machine once its slot controller is built (with the parameters it
    /// published then). When the machine is shown (the screen's Machine state, in which the features' machine controllers
    /// run), it asks the features for their panels ("BRITEVEX.Machines:LeftSidePanel"/"GetLeftSidePanelPlaceHolderContent")
    /// on the screen's view context, and holds the panels they add to its request; when it goes with its machine, it
    /// releases them ("LeftSidePanelPlaceHolderContentReleased").
    /// </summary>
    public class LeftSideBarController : ControllerBase
    {
        private const string Topic = "BRITEVEX.Machines:LeftSidePanel";

        private readonly IEventBusService _eventBusService;
        private readonly ObservableViewContext _screen;
        private GetLeftSidePanelRequest _request;

        public LeftSideBarController(IEventBusService eventBusService, ObservableViewContext screen)
        {
            _eventBusService = eventBusService;
            _screen = screen;
        }

        public LeftPanelControllerParameters Parameters { get; set; }

        protected override void OnInitialize()
        {
            _screen.ViewContextChanged += OnScreenChanged;
        }

        private void OnScreenChanged()
        {
            if (_request != null || _screen.ViewContextApplicationState != ApplicationState.Machine)
                return;
            _request = new GetLeftSidePanelRequest(_screen.ViewContext, Parameters.GameId) { ContestId = Parameters.ContestId };
            _eventBusService.Publish(Topic, "GetLeftSidePanelPlaceHolderContent", _request);
        }

        protected override void OnDispose()
        {
            _screen.ViewContextChanged -= OnScreenChanged;
            if (_request != null)
                _eventBusService.PublishSimple(Topic, "LeftSidePanelPlaceHolderContentReleased");
        }
    }
}
