// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Events.MachineCanvasEnum is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Events
{
    public partial class MachineCanvasEnum
    {
        public static int FullScreenLayer5 { get; set; }
        public static int HudLayer { get; set; }
        public static int InfoLayer4 { get; set; }
    }
}
