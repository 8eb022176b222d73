// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.HmbConditionalStartGameController is used here but not held by this program.
// Machines 335, 352 and 465 put it in the default start game controller's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class HmbConditionalStartGameController : HmbDefaultStartGameController
    {
    }
}
