// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Bonus.FastCashComponent is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Bonus
{
    public partial class FastCashComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
