using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.MysteryGift.API.CommandParam
{
    /// <summary>A request to the mystery gift feature to play its game (or show its popup) from a controller's view context.</summary>
    public class MysteryGiftCommandParams
    {
        public MysteryGiftCommandParams(ControllerBase parentController, IViewContext viewContext, IOverlayFactory overlayFactory)
        {
            ParentController = parentController;
            ViewContext = viewContext;
            OverlayFactory = overlayFactory;
        }

        public ControllerBase ParentController { get; }
        public IViewContext ViewContext { get; }
        public IOverlayFactory OverlayFactory { get; }
    }
}
