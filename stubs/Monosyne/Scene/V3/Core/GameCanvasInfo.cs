// Stand-in written from the program's callers: Monosyne.Scene.V3.Core.GameCanvasInfo is used here but not held by this program.

namespace Monosyne.Scene.V3.Core
{
    public partial class GameCanvasInfo
    {
        public static int AutHost { get; set; }
        public static int SlotHost { get; set; }
        public static int TopPanel { get; set; }
    }
}
