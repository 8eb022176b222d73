// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ComplexIconModelFactoryParam is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ComplexIconModelFactoryParam
    {
        public ComplexIconModelFactoryParam() { }
        public ComplexIconModelFactoryParam(global::BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.IIconModelFactory arg0) { }
        public ComplexIconModelFactoryParam(global::BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.IIconModelFactory arg0, int arg1, int arg2) { }
    }
}
