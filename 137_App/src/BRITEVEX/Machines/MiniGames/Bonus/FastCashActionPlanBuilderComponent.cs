// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Bonus.FastCashActionPlanBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Bonus
{
    public partial class FastCashActionPlanBuilderComponent : global::BRITEVEX.Machines.Slots.Components.ActionPlanBuilderComponent
    {
    }
}
