// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.PerReelIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public partial class PerReelIconModelFactory
    {
        public PerReelIconModelFactory() { }
        public PerReelIconModelFactory(dynamic iconsParams) { }
    }
}
