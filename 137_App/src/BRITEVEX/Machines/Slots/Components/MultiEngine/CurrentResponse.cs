// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class CurrentResponse
    {
        public static int FreeSpinModeId { get; set; }
        public static dynamic Spin { get; set; }
    }
}
