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
    /// published then). When the machine's scene is initialized ("BRITEVEX.Machines:MachinesActivity"/"SceneInitialized",
    /// on which the features start their widgets in the machine), on the game's frame after what they posted there, and
    /// it is shown (the screen's Machine state), it asks the
    /// features for their panels ("BRITEVEX.Machines:LeftSidePanel"/"GetLeftSidePanelPlaceHolderContent") on the screen's
    /// view context, and holds the panels they add to its request; when it goes with its machine, it releases them
    /// ("LeftSidePanelPlaceHolderContentReleased").
    /// </summary>
    public class LeftSideBarController : ControllerBase
    {
        private const string Topic = "BRITEVEX.Machines:LeftSidePanel";

        private readonly IEventBusService _eventBusService;
        private readonly ObservableViewContext _screen;
        private GetLeftSidePanelRequest _request;
        private System.IDisposable _sceneInitialized;
        private readonly Monosyne.Threading.IThreadEnvironment _threadEnvironment;

        public LeftSideBarController(IEventBusService eventBusService, ObservableViewContext screen, Monosyne.Threading.IThreadEnvironment threadEnvironment)
        {
            _threadEnvironment = threadEnvironment;
            _eventBusService = eventBusService;
            _screen = screen;
        }

        public LeftPanelControllerParameters Parameters { get; set; }

        protected override void OnInitialize()
        {
            _sceneInitialized = _eventBusService.Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", _ => _threadEnvironment.Post(OnSceneInitialized));
        }

        private void OnSceneInitialized()
        {
            if (_request != null || IsDisposed || _screen.ViewContextApplicationState != ApplicationState.Machine)
                return;
            _request = new GetLeftSidePanelRequest(_screen.ViewContext, Parameters.GameId) { ContestId = Parameters.ContestId };
            _eventBusService.Publish(Topic, "GetLeftSidePanelPlaceHolderContent", _request);
        }

        protected override void OnDispose()
        {
            _sceneInitialized?.Dispose();
            if (_request != null)
                _eventBusService.PublishSimple(Topic, "LeftSidePanelPlaceHolderContentReleased");
        }
    }
}
