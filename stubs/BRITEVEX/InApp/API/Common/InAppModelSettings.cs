// Stand-in for the in-app API's showing settings (BRITEVEX.InApp.API.Common.InAppModelSettings): how the caller of a
// trigger wants its messages shown.
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.InApp.API.Common
{
    public class InAppModelSettings
    {
        public int AutoCloseTimeInMilliseconds { get; set; }

        public IViewContext CustomViewContext { get; set; }

        public IShowingBehavior<AbstractNode> CustomShowingBehavior { get; set; }

        public IOverlayFactory CustomOverlayFactory { get; set; }
    }
}
