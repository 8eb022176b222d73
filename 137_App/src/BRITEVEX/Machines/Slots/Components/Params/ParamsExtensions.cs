// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Params.ParamsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Params
{
    public static partial class ParamsExtensions
    {
        public static int[] GetWillBeActiveGameFields(this global::BRITEVEX.Machines.Slots.Components.MultiEngine.IMultiEngineSwitcher self, int enginesCount, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
    }
}
