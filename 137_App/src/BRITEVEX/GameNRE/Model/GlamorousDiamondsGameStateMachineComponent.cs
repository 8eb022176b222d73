// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsGameStateMachineComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
