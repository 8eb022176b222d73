using BRITEVEX.CommonViews.Items;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Games.API.Command
{
    /// <summary>
    /// "BRITEVEX.Machines:MachinesActivity"/"Initialized": a machine's screen is up (064's SlotCompositeController):
    /// which game, its view context and canvas, the touch hook on the machine and the holder of its reels scene.
    /// </summary>
    public class SlotInitializedParams
    {
        public int GameId { get; set; }
        public IViewContext ViewContext { get; set; }
        public ContainerNode Canvas { get; set; }
        public TouchHook MachineTouchHook { get; set; }
        public HoldAction SlotHolder { get; set; }
    }
}
