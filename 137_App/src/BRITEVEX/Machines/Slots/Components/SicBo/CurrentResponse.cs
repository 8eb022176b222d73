// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SicBo.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SicBo
{
    public partial class CurrentResponse
    {
        public static dynamic Spin { get; set; }
    }
}
