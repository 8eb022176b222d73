// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Components.JackpotComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Components
{
    public partial class JackpotComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
