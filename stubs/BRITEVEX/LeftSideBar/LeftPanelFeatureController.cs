// Stand-in for the framework's left panel controller base (BRITEVEX.LeftSideBar.LeftPanelFeatureController): a feature's
// controller that makes its machine left panel and says when the panel is ready (or that it will not be).
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.LeftSideBar
{
    public abstract class LeftPanelFeatureController : UIControllerBase
    {
        private readonly TaskCompletionSource<ILeftSidePanel> _ready =
            new TaskCompletionSource<ILeftSidePanel>(TaskCreationOptions.RunContinuationsAsynchronously);

        protected LeftPanelFeatureController(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
        {
        }

        public abstract ILeftSidePanel Panel { get; }

        /// <summary>The panel once it is ready; null when it will not be.</summary>
        public Task<ILeftSidePanel> PanelReady => _ready.Task;

        public abstract void Load();

        public abstract void Unload();

        protected void Ready(ILeftSidePanel panel) => _ready.TrySetResult(panel);

        protected void NotReady() => _ready.TrySetResult(null);
    }
}
