// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorReelConfigComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
    }
}
