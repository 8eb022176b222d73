// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BonusGame.Contracts.JackpotPickBonusGamePopupsHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Contracts
{
    public partial class JackpotPickBonusGamePopupsHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
