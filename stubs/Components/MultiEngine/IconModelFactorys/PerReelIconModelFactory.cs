// Stand-in written from the program's callers: Components.MultiEngine.IconModelFactorys.PerReelIconModelFactory is used here but not held by this program.

namespace Components.MultiEngine.IconModelFactorys
{
    public partial class PerReelIconModelFactory
    {
        public PerReelIconModelFactory() { }
        public PerReelIconModelFactory(global::BRITEVEX.Machines.Slots.Games.Common.IconModels.PerReelIconParam arg0) { }
    }
}
